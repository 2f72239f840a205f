/*
 * Loads ReportUpdater.dll from the Updates folder at run time and calls its Update method through
 * reflection. It logs a warning, an error or success instead of throwing.
 */
using System;
using System.IO;
using System.Reflection;

namespace Actualitzador_NORVOLIO;

class C_ReportUpdater
{
    private string dllPath = Path.Combine(C_Logger.rootPath, "Updates", "ReportUpdater.dll");

    public void UpdateReports()
    {
        try
        {
            if (!File.Exists(dllPath))
            {
                C_Logger.Warning("DLL de ReportUpdater no trobada.");
                return;
            }

            var assembly = Assembly.LoadFrom(dllPath);
            var type = assembly.GetType("ReportUpdater.Main");
            var method = type?.GetMethod("Update");

            if (method != null)
            {
                // Needs a public parameterless constructor on ReportUpdater.Main and a public
                // Update method that takes no arguments, because it is invoked with null.
                // Exceptions thrown inside it arrive wrapped by reflection and are logged below.
                var instance = Activator.CreateInstance(type);
                method.Invoke(instance, null);
                C_Logger.Info("Actualització de reports completada.");
            }
            else
            {
                C_Logger.Error("No s'ha trobat el mètode 'Update' a la DLL.");
            }
        }
        catch (Exception ex)
        {
            C_Logger.Error($"Error executant ReportUpdater.dll: {ex.Message}");
        }
    }
}
