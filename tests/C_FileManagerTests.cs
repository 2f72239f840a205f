/*
 * Checks C_FileManager.MoveFiles against a temporary root. Listed files go from Updates to App,
 * and any file they replace is first kept in Backup. A name that is missing from Updates, or that
 * reaches outside it, fails with an exception and leaves installed files as they were.
 */
using Xunit;

namespace Actualitzador_NORVOLIO.Tests;

[Collection("NORVOLIO")]
public class C_FileManagerTests
{
    [Fact]
    public void MoveFiles_MouElsFitxersAmbBackupIFallaSenseTocarLInstallat()
    {
        Entorn.Buidar();
        string arrel = Entorn.Arrel;
        var manager = new C_FileManager
        {
            SourcePath = Path.Combine(arrel, "Updates"),
            TargetPath = Path.Combine(arrel, "App"),
            BackupPath = Path.Combine(arrel, "Backup"),
        };
        Entorn.Escriure("a.txt", "nou", manager.SourcePath);
        Entorn.Escriure("b.txt", "b", manager.SourcePath);
        Entorn.Escriure("a.txt", "vell", manager.TargetPath);
        Entorn.Escriure("c.txt", "instal·lat", manager.TargetPath);
        // This file sits in the root, one folder above Updates, so the name '../x' used below
        // points at it.
        Entorn.Escriure("x", "fora", arrel);

        manager.MoveFiles(new List<string> { "a.txt", "b.txt" });
        // c.txt exists only in App, so the move must fail and leave that copy alone.
        Assert.Throws<FileNotFoundException>(() => manager.MoveFiles(new List<string> { "c.txt" }));
        Assert.Throws<IOException>(() => manager.MoveFiles(new List<string> { "../x" }));

        Assert.Equal("nou", File.ReadAllText(Path.Combine(manager.TargetPath, "a.txt")));
        Assert.Equal("b", File.ReadAllText(Path.Combine(manager.TargetPath, "b.txt")));
        Assert.Equal("vell", File.ReadAllText(Path.Combine(manager.BackupPath, "a.txt")));
        Assert.False(File.Exists(Path.Combine(manager.SourcePath, "a.txt")));
        Assert.Equal("instal·lat", File.ReadAllText(Path.Combine(manager.TargetPath, "c.txt")));
        Assert.Equal("fora", File.ReadAllText(Path.Combine(arrel, "x")));
    }
}
