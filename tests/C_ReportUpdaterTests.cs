/*
 * Checks that C_ReportUpdater runs a ReportUpdater.dll found in the root's Updates folder and logs
 * completion to Logs/actualitzador.log.
 */
using Xunit;

namespace Actualitzador_NORVOLIO.Tests;

[Collection("NORVOLIO")]
public class C_ReportUpdaterTests
{
    [Fact]
    public void UpdateReports_ExecutaLaDllDUpdates()
    {
        Entorn.Buidar();
        string updates = Directory.CreateDirectory(Path.Combine(Entorn.Arrel, "Updates")).FullName;
        // The DLL comes from the test assembly's own folder.
        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ReportUpdater.dll"), Path.Combine(updates, "ReportUpdater.dll"));

        new C_ReportUpdater().UpdateReports();

        Assert.Contains("[INFO] Actualització de reports completada.", File.ReadAllText(Path.Combine(Entorn.Arrel, "Logs", "actualitzador.log")));
    }
}
