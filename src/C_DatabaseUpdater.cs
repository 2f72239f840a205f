/*
 * Runs the SQL script in the Updates folder against the local SQLite database as one command,
 * logging success or failure instead of throwing.
 */
using System;
using System.Data.SQLite;
using System.IO;

namespace Actualitzador_NORVOLIO;

class C_DatabaseUpdater
{
    private string dbPath = Path.Combine(C_Logger.rootPath, "Data", "database.db");
    private string scriptPath = Path.Combine(C_Logger.rootPath, "Updates", "update.sql");

    public void ApplyUpdate()
    {
        try
        {
            string connectionString = $"Data Source={dbPath};Version=3;";
            string sql = File.ReadAllText(scriptPath);

            using (var conn = new SQLiteConnection(connectionString))
            {
                conn.Open();
                using (var cmd = new SQLiteCommand(sql, conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }

            C_Logger.Info("Script SQL aplicat correctament.");
        }
        catch (Exception ex)
        {
            // The error is only logged, so a missing script or a failing statement does not stop
            // the report and version steps that follow.
            C_Logger.Error($"Error aplicant script SQL: {ex.Message}");
        }
    }
}
