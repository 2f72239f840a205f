/*
 * Downloads each listed relative path from the remote base URL into a local folder, one file at a
 * time, and reports a percentage after each file. DownloadFiles calls DownloadFile, which escapes
 * each path segment for the URL and uses CombineInside to keep the local target under LocalPath.
 * Any failed file becomes an IOException that stops the whole batch.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace Actualitzador_NORVOLIO;

class C_Downloader
{
    public string BaseUrl { get; set; } =
        C_VersionChecker.updateUrl + "main/";
    public string LocalPath { get; set; } = "";

    public bool DownloadFile(string fileName)
    {
        // Splitting on both slash kinds and escaping each segment keeps the separators but encodes
        // reserved characters: "docs/my file.pdf" becomes "docs/my%20file.pdf".
        string url = BaseUrl + string.Join("/", fileName.Split('/', '\\').Select(Uri.EscapeDataString));

        try
        {
            string localFile = CombineInside(LocalPath, fileName);
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(localFile)));

            using (var wc = new WebClient())
            {
                wc.DownloadFile(url, localFile);
            }
            return File.Exists(localFile);
        }
        catch (Exception ex)
        {
            C_Logger.Log($"Error descarregant {fileName}: {ex.Message}", "INFO");
            return false;
        }
    }

    private static string CombineInside(string basePath, string fileName)
    {
        string combined = Path.Combine(basePath, fileName);
        // An empty base resolves against the current directory. The trailing separator on the
        // prefix stops a sibling folder such as "App2" from passing as inside "App".
        string baseFull = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath);
        string prefix = baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()) ? baseFull : baseFull + Path.DirectorySeparatorChar;
        string full = Path.GetFullPath(Path.Combine(baseFull, fileName));
        if (!full.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
        {
            throw new IOException($"El camí {fileName} queda fora de la carpeta de destinació.");
        }
        return combined;
    }

    public void DownloadFiles(List<string> files, Action<int> updateProgress)
    {
        int total = files.Count;
        int descarregats = 0;

        foreach (var file in files)
        {
            bool ok = DownloadFile(file);

            if (!ok)
            {
                C_Logger.Log($"No s'ha pogut descarregar: {file}", "INFO");
                throw new IOException($"No s'ha pogut descarregar: {file}");
            }

            descarregats++;
            // Float division comes before scaling: with 3 files, the first one gives 1/3*100 =
            // 33.3, which is cast to 33.
            int percentatge = (int)((float)descarregats / total * 100);

            updateProgress(percentatge);
        }
    }

}
