/*
 * Drives the settings dialog. On construction it registers itself in the static Handle and
 * TargetDirShow fields, fills the language list from AbSettings.G.GetLanguages, shows the year and
 * version, and binds DataContext to the static_C resource. Picking a language writes it back to
 * AbSettings.G.Language and refreshes the title. The link handlers start an update check, open a
 * per-application folder under roaming application data (creating it first if needed), or launch
 * an editor executable from the app directory. The close and drag handlers act through the static
 * Handle, so they affect the most recently constructed instance.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Input;
using AbFlexTrans;
using AbGui;
using AbSettings;
using Converter4Video.Utils;

namespace Converter4Video.Forms
{
    /// <summary>
    /// Interaction logic for SettingsWindow.xaml
    /// </summary>
    public partial class SettingsWindow
    {
        /// <summary>
        /// Static reference to the most recent instance; OnCloseWindow and OnMoveWindow act through
        /// it rather than through this.
        /// </summary>
        public static SettingsWindow Handle { get; set; }
        public static System.Windows.Controls.TextBox TargetDirShow;

        #region constructor

        public SettingsWindow()
        {
            InitializeComponent();
            MouseLeftButtonDown += OnMoveWindow;
            Owner = MainWindow.Handle;
            Handle = this;
            // Exposes the TempDirectory text box through a static field so it can be reached
            // without an instance.
            TargetDirShow = TempDirectory;

            // The list is cleared before filling, so only entries returned by GetLanguages remain.
            m_languageList.Items.Clear();
            m_version.Text = String.Format("{0} ({1})", AbSettings.G.S.Year, AbSettings.G.S.AppVersion);
            foreach (LanguageInfo info in AbSettings.G.GetLanguages())
            {
                m_languageList.Items.Add(info);
            }

            // If the stored language is found among the items, selecting it can raise
            // SelectionChanged, which writes the same value back to AbSettings.G.Language.
            m_languageList.SelectedItem = AbSettings.G.Language;

            DataContext = FindResource("static_C");
        }

        #endregion

        #region events

        private void m_languageList_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs
            e)
        {
            Cursor = System.Windows.Input.Cursors.Wait;
            AbSettings.G.Language = (LanguageInfo) m_languageList.SelectedItem;
            // The title is read again after the switch, so the dialog caption shows the newly
            // chosen language's text.
            Title = C.L.SettingsView_Title;
            Cursor = System.Windows.Input.Cursors.Arrow;
        }

        private void Link_Click(object sender, EventArgs e)
        {
            Cursor = System.Windows.Input.Cursors.Wait;
            App.CheckForUpdates(false);
            Cursor = System.Windows.Input.Cursors.Arrow;
        }

        private void Link_Click_Log_Folder(object sender, EventArgs e)
        {
            // Builds a path ending in the application name with a trailing backslash; it is
            // created on demand so Process.Start always gets an existing folder.
            string logPath = String.Format("{0}\\Obrotia\\{1}\\", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), AbSettings.G.S.AppName);

            if (!Directory.Exists(logPath))
            {
                Directory.CreateDirectory(logPath);
            }
            Process.Start(logPath); 
        }

        private void Link_Click_Language_Missing(object sender, EventArgs e)
        {
            try
            {
                Cursor = System.Windows.Input.Cursors.Wait;
                string commandLineArgument;

                String editorLocation = System.IO.Path.Combine(AbSettings.G.GetAppDirectory(),
                    "AbFlexTransEditor.exe");
                //ghost-language-file will be created if it is not existing at the moment
                if (!File.Exists(AbSettings.G.GetLocalAppDataLangPath() + "default.lang"))
                {
                    // With no default.lang in the local language path, the editor gets only the
                    // argument default; otherwise it receives the file path, app name and
                    // showinstructions flag, with path and name quoted so spaces survive.
                    commandLineArgument = "default";
                    Process.Start(editorLocation,commandLineArgument);
                }
                else
                {
                    commandLineArgument = "filepath=\"" + AbSettings.G.GetLocalAppDataLangPath() +
                                           "default.lang\" appName=\"" + AbSettings.G.S.AppName + "\" showinstructions=true";
                    Process.Start(editorLocation, commandLineArgument);
                }
            }
            catch (Exception)
            {
            }
            // The cursor is reset after the try block, so the arrow returns whether or not the
            // launch threw.
            Cursor = System.Windows.Input.Cursors.Arrow;
        }

        private void OnCloseWindow(object sender, MouseButtonEventArgs e)
        {
            Handle.Close();
        }

        private void OnMoveWindow(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove runs only while the left button is down on an active window in its
                // normal state; any failure is rethrown as InvalidOperationException with the
                // original exception text appended.
                if ((Handle.WindowState == System.Windows.WindowState.Normal) &&
                    (Handle.IsActive) && (e.LeftButton == MouseButtonState.Pressed))
                {
                    Handle.DragMove();
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("DragMoveFail" + ex);
            }
        }

        #endregion
    }
}
