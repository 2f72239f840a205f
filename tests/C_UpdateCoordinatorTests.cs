/*
 * Runs C_UpdateCoordinator.ExecuteUpdate end to end against the local server and a temporary root.
 * Manifest files are downloaded from the server's main folder into App, with old copies kept in
 * Backup. Updates/update.sql is run on Data/database.db, and the version from update_manifest.json
 * is written to App/version.txt. A failed download or a path leaving the target must stop the run
 * with an IOException before anything is installed. A bad SQL script or a missing ReportUpdater
 * DLL is only logged.
 */
using System.Data.SQLite;
using Xunit;

namespace Actualitzador_NORVOLIO.Tests;

[Collection("NORVOLIO")]
public class C_UpdateCoordinatorTests
{
    private static string Arrel(params string[] parts) => Path.Combine(new[] { Entorn.Arrel }.Concat(parts).ToArray());

    /// <summary>
    /// Each case starts from an empty root and server. The version file says 2.0, and Data and App
    /// are created beforehand.
    /// </summary>
    private static void Preparar(string manifest, string sql)
    {
        Entorn.Buidar();
        Entorn.Escriure("refs/heads/main/manifest.json", manifest);
        Entorn.Escriure("update.sql", sql, Arrel("Updates"));
        Entorn.Escriure("update_manifest.json", "{\"Files\":[],\"Version\":\"2.0\"}", Entorn.Arrel);
        Directory.CreateDirectory(Arrel("Data"));
        Directory.CreateDirectory(Arrel("App"));
    }

    [Fact]
    public async Task ExecuteUpdate_MouFaBackupAplicaElScriptIDesaLaVersio()
    {
        Preparar("{\"files\":[{\"path\":\"a.dll\"},{\"path\":\"sub/b.txt\"}]}",
            "CREATE TABLE Canvis (Nom TEXT); INSERT INTO Canvis VALUES ('fet');");
        Entorn.Escriure("main/a.dll", "a nou");
        Entorn.Escriure("main/sub/b.txt", "b nou");
        Entorn.Escriure("a.dll", "a vell", Arrel("App"));
        var progres = new List<int>();

        await new C_UpdateCoordinator().ExecuteUpdate(progres.Add);

        // Exactly two progress reports are expected for this two-file manifest, 50 then 100.
        Assert.Equal(new[] { 50, 100 }, progres);
        Assert.Equal("a nou", File.ReadAllText(Arrel("App", "a.dll")));
        Assert.Equal("b nou", File.ReadAllText(Arrel("App", "sub", "b.txt")));
        Assert.Equal("a vell", File.ReadAllText(Arrel("Backup", "a.dll")));
        using (var conn = new SQLiteConnection($"Data Source={Arrel("Data", "database.db")}"))
        {
            conn.Open();
            Assert.Equal("fet", new SQLiteCommand("SELECT Nom FROM Canvis", conn).ExecuteScalar());
        }
        Assert.Equal("2.0", File.ReadAllText(Arrel("App", "version.txt")));
        string log = File.ReadAllText(Arrel("Logs", "actualitzador.log"));
        Assert.Contains("[INFO] Script SQL aplicat correctament.", log);
        Assert.Contains("[INFO] Versió actualitzada a: 2.0", log);
        Assert.Contains("[INFO] Procés d'actualització completat.", log);
        // The match is case-sensitive, so it catches messages such as 'Error aplicant script SQL',
        // which the failing-script case expects.
        Assert.DoesNotContain("Error", log);
    }

    [Fact]
    public async Task ExecuteUpdate_ParaSiFallaUnaDescarregaISegueixSiFallaElScript()
    {
        Preparar("{\"files\":[{\"path\":\"a.dll\"}]}", "");
        Entorn.Escriure("a.dll", "a vell", Arrel("App"));
        await Assert.ThrowsAsync<IOException>(() => new C_UpdateCoordinator().ExecuteUpdate(_ => { }));
        Assert.Equal("a vell", File.ReadAllText(Arrel("App", "a.dll")));
        Assert.False(File.Exists(Arrel("App", "version.txt")));

        // The server holds 'x' one folder above main, so a download of '../x' could reach it. The
        // run must refuse it and create nothing at the root's x.
        Preparar("{\"files\":[{\"path\":\"../x\"}]}", "");
        Entorn.Escriure("x", "fora");
        await Assert.ThrowsAsync<IOException>(() => new C_UpdateCoordinator().ExecuteUpdate(_ => { }));
        Assert.False(File.Exists(Arrel("x")));

        Preparar("{\"files\":[{\"path\":\"x\"}]}", "AIXO NO ES SQL;");
        Entorn.Escriure("main/x", "x");
        await new C_UpdateCoordinator().ExecuteUpdate(_ => { });
        string log = File.ReadAllText(Arrel("Logs", "actualitzador.log"));
        Assert.Contains("[ERROR] Error aplicant script SQL", log);
        Assert.Contains("[WARNING] DLL de ReportUpdater no trobada.", log);
        Assert.Equal("2.0", File.ReadAllText(Arrel("App", "version.txt")));
    }
}
