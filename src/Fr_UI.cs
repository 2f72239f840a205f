/*
 * Runs the update window. On load it lists the pending files from the remote manifest and starts
 * the update at once; the button runs the same routine again. Actualitzar_Fitxers runs the
 * coordinator, feeds its percentages to the progress bar, then writes the remote version into the
 * version.txt that the startup check reads.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Actualitzador_NORVOLIO
{
    public partial class Fr_UI : Form
    {
        public Fr_UI()
        {
            InitializeComponent();
        }

        private async void Fr_UI_Load(object sender, EventArgs e)
        {
           
            var manifestReader = new C_ManifestReader();
            var filesToDownload = await manifestReader.GetFilesToDownload();

            if (filesToDownload.Count == 0)
            {
                ListBox_Log.Items.Add("No hi ha fitxers per actualitzar.");
                return;
            }

            ListBox_Log.Items.Add("Fitxers pendents d'actualització:");
            foreach (var file in filesToDownload)
            {
                ListBox_Log.Items.Add($" - {file}");
            }
            await Actualitzar_Fitxers();
        }

        private async void BtnActualitzar_Click(object sender, EventArgs e)
        {
            await Actualitzar_Fitxers();
        }


        public async Task Actualitzar_Fitxers()
        {
            var manifestReader = new C_ManifestReader();
            var files = await manifestReader.GetFilesToDownload();
            ProgressBar_Actualitzacio.Minimum = 0;
            ProgressBar_Actualitzacio.Maximum = 100;
            // The range is 0 to 100 to match the whole-number percentages sent by C_Downloader.
            ProgressBar_Actualitzacio.Value = 0;

            

            if (files.Count == 0)
            {
                MessageBox.Show("No hi ha actualitzacions disponibles.");
                return;
            }

            var coordinator = new C_UpdateCoordinator();

            try
            {
                await coordinator.ExecuteUpdate(percentatge =>
                {
                   
                    // Runs on the UI thread: the download loop runs synchronously inside
                    // ExecuteUpdate, which resumes on this handler's context after its awaited
                    // manifest fetch.
                    ProgressBar_Actualitzacio.Value = percentatge;
                });
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error en l'actualització: {ex.Message}");
                // Returning here leaves version.txt unchanged, so the next start still sees
                // differing versions and opens the updater again.
                return;
            }

            // Actualitzar la versió local després de tots els fitxers
            string remoteVersion;
            using (var wc = new System.Net.WebClient())
            {
                remoteVersion = wc.DownloadString(C_VersionChecker.remoteUrl).Trim();
            }
            // Written only after every step has returned without throwing. The path is relative to
            // the working directory, the same file CheckForUpdates reads.
            System.IO.File.WriteAllText("version.txt", remoteVersion);

            MessageBox.Show("Actualització completada!");
        }

        private void Button_Tancar_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
