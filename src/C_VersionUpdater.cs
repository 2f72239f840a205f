/*
 * Copies the version string from update_manifest.json in the root folder into App\version.txt. It
 * logs instead of throwing when the file is missing or unreadable.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Actualitzador_NORVOLIO;

class C_VersionUpdater
{
    private string versionFilePath = Path.Combine(C_Logger.rootPath, "App", "version.txt");
    private string manifestPath = Path.Combine(C_Logger.rootPath, "update_manifest.json");

    public class ManifestModel
    {
        public List<string> Files { get; set; }
        public string Version { get; set; }
    }

    public void UpdateVersion()
    {
        try
        {
            string json = File.ReadAllText(manifestPath);
            // Default options match property names case-sensitively, so the JSON key must be
            // "Version" exactly as written; otherwise the value is null and the warning branch
            // runs.
            var manifest = JsonSerializer.Deserialize<ManifestModel>(json);

            if (manifest?.Version != null)
            {
                File.WriteAllText(versionFilePath, manifest.Version);
                C_Logger.Info($"Versió actualitzada a: {manifest.Version}");
            }
            else
            {
                C_Logger.Warning("No s'ha trobat cap versió al manifest.");
            }
        }
        catch (Exception ex)
        {
            C_Logger.Error($"Error actualitzant versió: {ex.Message}");
        }
    }
}
