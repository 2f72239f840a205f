/*
 * Moves downloaded files from the Updates folder into the App folder, first copying any file that
 * will be replaced into Backup. MoveFiles handles the list in order through MoveFile. The first
 * failure is logged and rethrown, so files earlier in the list stay moved and later ones stay in
 * Updates. CombineInside rejects any name that would resolve outside its base folder.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Actualitzador_NORVOLIO;

class C_FileManager
{
    public string SourcePath { get; set; } = Path.Combine(C_Logger.rootPath, "Updates");
    public string TargetPath { get; set; } = Path.Combine(C_Logger.rootPath, "App");
    public string BackupPath { get; set; } = Path.Combine(C_Logger.rootPath, "Backup");

    /// <summary>
    /// Mou un fitxer gestionant-ne el backup i també la creació de carpetes.
    /// </summary>
    public void MoveFile(string fileName)
    {
        try
        {
            string sourceFile = CombineInside(SourcePath, fileName);
            string targetFile = CombineInside(TargetPath, fileName);
            string backupFile = CombineInside(BackupPath, fileName);
            // Crear carpetes necessàries
            Directory.CreateDirectory(Path.GetDirectoryName(targetFile));
            Directory.CreateDirectory(Path.GetDirectoryName(backupFile));

            // Backup del fitxer existent
            if (File.Exists(targetFile) && File.Exists(sourceFile))
            {
                // The old file is copied to Backup, overwriting any earlier backup with the same
                // name, and then deleted because File.Move fails if the target exists. If the
                // source is missing, the target is left alone and the move below throws.
                File.Copy(targetFile, backupFile, overwrite: true);
                File.Delete(targetFile);
            }

            // Moure el fitxer nou
            File.Move(sourceFile, targetFile);
        }
        catch (Exception ex)
        {
            C_Logger.Log($"Error movent {fileName}: {ex.Message}", "INFO");
            throw;
        }
    }

    private static string CombineInside(string basePath, string fileName)
    {
        string combined = Path.Combine(basePath, fileName);
        // With base C:\NORVOLIO\Updates and the name "..\App\x.dll", the full path falls outside
        // the prefix "C:\NORVOLIO\Updates\" and an IOException is thrown. The unresolved combined
        // path is what gets returned.
        string baseFull = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath);
        string prefix = baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()) ? baseFull : baseFull + Path.DirectorySeparatorChar;
        string full = Path.GetFullPath(Path.Combine(baseFull, fileName));
        if (!full.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
        {
            throw new IOException($"El camí {fileName} queda fora de la carpeta {basePath}.");
        }
        return combined;
    }

    /// <summary>
    /// Mou una llista de fitxers gestionant-los un a un.
    /// </summary>
    public void MoveFiles(List<string> files)
    {
        foreach (var file in files)
        {
            MoveFile(file);
        }
    }
}
