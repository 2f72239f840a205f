/*
 * Runs one full update in a fixed order: read the manifest, download the files into Updates, move
 * them into App, apply the SQL script, run the report DLL and write the version. Download and move
 * failures throw to the caller and stop the later steps. The last three steps log their own errors
 * and let the run finish.
 */
using System;
using System.Collections.Generic;

namespace Actualitzador_NORVOLIO;

class C_UpdateCoordinator
{
    /// <summary>
    /// Executa el procés remot d'actualització.
    /// </summary>
    public async Task ExecuteUpdate(Action<int> updateProgress)
    {
        C_Logger.Info("Inici del procés d'actualització.");

        // 1. Obtenir manifest remot
        var reader = new C_ManifestReader();
        List<string> filesToDownload = await reader.GetFilesToDownload();

        if (filesToDownload.Count == 0)
        {
            C_Logger.Info("No hi ha fitxers per actualitzar.");
            return;
        }

        // 2. Descarregar fitxers
        var fileManager = new C_FileManager();
        var downloader = new C_Downloader { LocalPath = fileManager.SourcePath };
        downloader.DownloadFiles(filesToDownload,updateProgress);

        // 3. Moure fitxers
        fileManager.MoveFiles(filesToDownload);

        // 4. Scripts SQL
        var dbUpdater = new C_DatabaseUpdater();
        dbUpdater.ApplyUpdate();

        // 5. Reports
        var reportUpdater = new C_ReportUpdater();
        reportUpdater.UpdateReports();

        // 6. Versió
        var versionUpdater = new C_VersionUpdater();
        versionUpdater.UpdateVersion();

        C_Logger.Info("Procés d'actualització completat.");
    }
}
