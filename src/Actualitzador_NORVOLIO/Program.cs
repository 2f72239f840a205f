/*
 * Checks whether the local and remote versions differ and opens the update window only if they do;
 * otherwise the process exits with code 0.
 */
using System;
using System.Windows.Forms;

namespace Actualitzador_NORVOLIO.Actualitzador_NORVOLIO
{
    internal static class Program
    {
        [STAThread]
        static void Main()
        {
            // Blocks until the check finishes; no window exists yet, so nothing on screen freezes.
            bool update = C_VersionChecker.CheckForUpdates().GetAwaiter().GetResult();
            if (update)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new Fr_UI());
            }else
            {
                Environment.Exit(0);
            }

        }
    }
}
