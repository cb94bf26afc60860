using System;
using System.ComponentModel;
using System.Net;
using System.Windows;
using AbSettings;
using Converter4Video.Forms;
using Converter4Video.Utils;

namespace Converter4Video
{
    /// <summary>
    /// Interaction logic for App.xaml: the start of the program.
    /// </summary>
    public partial class App : Application
    {
        public static DateTime startupTime;

        #region Start

        protected override void OnStartup(StartupEventArgs e)
        {
            startupTime = DateTime.Now;
            base.OnStartup(e);

            ProgramPreloadWindow.ShowPreloader();
            new MainWindow().Show();

            if (G.Sk.GetValue("AutomaticUpdatesEnabled", true))
            {
                CheckForUpdates(true);
            }
        }

        #endregion

        #region Updates

        /// <summary>
        /// Reads the newest version, and where to get it, from the address in the setting UpdateUrl
        /// and tells the user when it is newer than this one. Quiet, it says nothing else.
        /// </summary>
        /// <param name="quiet">True on start; false when the user asks</param>
        public static void CheckForUpdates(bool quiet)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                Uri address = new Uri(new Uri(G.GetAppDirectory()), G.S_OtherSettings["UpdateUrl"]);
                using (WebClient client = new WebClient())
                {
                    string[] answer = client.DownloadString(address).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                    e.Result = new Version(answer[0].Trim()) > new Version(G.S.AppVersion) ? answer : null;
                }
            };
            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (e.Error != null)
                {
                    G.log("update check failed! " + e.Error);
                    if (!quiet)
                    {
                        MessageBox.Show(Language.Instance.UpdateCheckFailed + " " + e.Error.Message, Language.Instance.UpdateTitle);
                    }
                }
                else if (e.Result != null)
                {
                    string[] answer = (string[])e.Result;
                    MessageBox.Show(string.Format(Language.Instance.UpdateAvailable, answer[0].Trim(), answer.Length > 1 ? answer[1].Trim() : string.Empty), Language.Instance.UpdateTitle);
                }
                else if (!quiet)
                {
                    MessageBox.Show(Language.Instance.NoUpdate, Language.Instance.UpdateTitle);
                }
            };
            worker.RunWorkerAsync();
        }

        #endregion
    }
}
