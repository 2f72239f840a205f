/*
 * Fetches manifest.json from the remote update location and returns only the path of each listed
 * entry. Any network or parse error is logged and gives an empty list, which callers treat as
 * nothing to update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace Actualitzador_NORVOLIO;

internal class C_ManifestReader
{
    public class ManifestModel
    {
        [System.Text.Json.Serialization.JsonPropertyName("files")]
        public List<FileItem> Files { get; set; }
    }

    public class FileItem
    {
        [System.Text.Json.Serialization.JsonPropertyName("path")]
        public string Path { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("destination")]
        public string Destination { get; set; }
    }

    public async Task<List<string>> GetFilesToDownload()
    {
        string manifestUrl = C_VersionChecker.updateUrl + "refs/heads/main/manifest.json";

        try
        {
            using var httpClient = new HttpClient();
            string json = await httpClient.GetStringAsync(manifestUrl);

            var model = JsonSerializer.Deserialize<ManifestModel>(json, new JsonSerializerOptions
            {
                PropertyNameCaseInsensitive = true
            });

            // A null manifest or a missing files array also gives an empty list rather than null.
            return model?.Files?.Select(f => f.Path).ToList() ?? new List<string>();
        }
        catch (Exception ex)
        {
            C_Logger.Log($"Error llegint el manifest remot: {ex.Message}", "INFO");
            return new List<string>();
        }

    }
}
