/*
 * Appends lines tagged with a timestamp and a level to a log file under the root folder. The same
 * root also gives the base path used by the other classes.
 */
using System;
using System.IO;

namespace Actualitzador_NORVOLIO;

class C_Logger
{
    public static readonly string rootPath = Environment.GetEnvironmentVariable("NORVOLIO_ROOT") ?? @"C:\NORVOLIO";
    private static readonly string logPath = Path.Combine(rootPath, "Logs", "actualitzador.log");

    public static void Log(string message, string level = "INFO")
    {
        try
        {
            // The folder is created on every call, so logging works even before any other step has
            // made the Logs directory.
            Directory.CreateDirectory(Path.GetDirectoryName(logPath));
            string line = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} [{level}] {message}";
            File.AppendAllText(logPath, line + Environment.NewLine);
        }
        catch
        {
            // Evitem que un error de log pari l’actualitzador
        }
    }

    public static void Info(string message) => Log(message, "INFO");
    public static void Warning(string message) => Log(message, "WARNING");
    public static void Error(string message) => Log(message, "ERROR");
}
