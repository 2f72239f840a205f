/*
 * Checks that C_VersionChecker reports an update only when the server answers with a different
 * version. Differing line endings must count as equal, and a missing version file or a
 * connectivity URL that gets no answer must give false.
 */
using Xunit;

namespace Actualitzador_NORVOLIO.Tests;

[Collection("NORVOLIO")]
public class C_VersionCheckerTests
{
    [Fact]
    public async Task CheckForUpdates_ComparaAmbElServidorNomesSiRespon()
    {
        Entorn.Buidar();
        Entorn.Escriure("version.txt", "1.0\r\n", Entorn.Arrel);
        Entorn.Escriure("refs/heads/main/version.txt", "1.1\n");
        Assert.True(await C_VersionChecker.CheckForUpdates());

        Entorn.Escriure("refs/heads/main/version.txt", "1.0\n");
        Assert.False(await C_VersionChecker.CheckForUpdates());

        File.Delete(Path.Combine(Entorn.Servidor, "refs/heads/main/version.txt"));
        Assert.False(await C_VersionChecker.CheckForUpdates());

        Entorn.Escriure("refs/heads/main/version.txt", "1.1\n");
        string internet = C_VersionChecker.internetUrl;
        // PortLliure releases its port right away, so nothing listens there. internetUrl is
        // static, so it is restored in finally.
        C_VersionChecker.internetUrl = $"http://127.0.0.1:{Entorn.PortLliure()}/";
        try
        {
            Assert.False(await C_VersionChecker.CheckForUpdates());
        }
        finally
        {
            C_VersionChecker.internetUrl = internet;
        }
    }
}
