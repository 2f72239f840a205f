/*
 * Decides whether an update is needed by comparing the local version.txt with the remote one,
 * after a reachability probe. Both URLs can be overridden by environment variables.
 */
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace Actualitzador_NORVOLIO;

public class C_VersionChecker
{
    public static string updateUrl = Environment.GetEnvironmentVariable("NORVOLIO_UPDATE_URL") ?? "https://updates.example/";
    public static string internetUrl = Environment.GetEnvironmentVariable("NORVOLIO_INTERNET_URL") ?? "http://www.google.com";
    /// <summary>
    /// Computed once from updateUrl when the type is initialized, so a later change to updateUrl
    /// does not reach this value.
    /// </summary>
    public static string remoteUrl = updateUrl + "refs/heads/main/version.txt";

    public static async Task<bool> CheckForUpdates()
    {
        // Read from the working directory before any network check, so a missing local file throws
        // out of this method.
        string localVersion = File.ReadAllText("version.txt");
        string remoteVersion;
        bool update = false;
        if (InternetDisponible())
        {
            using (WebClient wc = new WebClient())
            {
                try
                {
                    remoteVersion = wc.DownloadString(remoteUrl).Trim();
                }
                catch (WebException ex)
                {
                    C_Logger.Error($"Error llegint la versió remota: {ex.Message}");
                    return false;
                }
            }
            localVersion = localVersion.Replace("\r", "").Replace("\n", "");
            remoteVersion = remoteVersion.Replace("\r", "").Replace("\n", "");
            // Line breaks are stripped from both values and any difference, older or newer, counts
            // as an update. Without internet the result stays false.
            update = localVersion!= remoteVersion;
        }
        return update;
    }
    public static bool InternetDisponible()
    {
        try
        {
            // Intentem connectar a un servidor molt estable
            using (var client = new WebClient())
            using (client.OpenRead(internetUrl))
            {
                return true;
            }
        }
        catch
        {
            return false;
        }
    }
}
