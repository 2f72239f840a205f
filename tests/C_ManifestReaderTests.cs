/*
 * Checks that C_ManifestReader returns an empty list when the server has no manifest. Otherwise it
 * must return each entry's path in manifest order and ignore destination.
 */
using Xunit;

namespace Actualitzador_NORVOLIO.Tests;

[Collection("NORVOLIO")]
public class C_ManifestReaderTests
{
    [Fact]
    public async Task GetFilesToDownload_RetornaElsCamins_OBuidaSenseManifest()
    {
        Entorn.Buidar();
        Assert.Empty(await new C_ManifestReader().GetFilesToDownload());

        Entorn.Escriure("refs/heads/main/manifest.json",
            "{\"files\":[{\"path\":\"a.dll\",\"destination\":\"App\"},{\"path\":\"b.txt\",\"destination\":\"App\"}]}");
        Assert.Equal(new[] { "a.dll", "b.txt" }, await new C_ManifestReader().GetFilesToDownload());
    }
}
