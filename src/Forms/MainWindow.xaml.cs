/*
 * Builds and runs the main application window: the constructor resolves the program's default
 * directory, restores the saved window position and size, and stores the window and its form
 * switcher in static fields for other code to reach. Once the window loads, the preload window is
 * closed, the registration check runs, and the main view is shown through the form switcher.
 * Closing saves the window geometry back through G.Sk and, unless notifications are still pending,
 * shows a dialog and shuts the application down. The title-bar mouse handlers move, minimize and
 * close the window, and the header dims while the window is inactive.
 */
namespace Converter4Video.Forms
{
    using System;
    using System.IO;
    using AbSettings;
    using Converter4Video.Controls;
    using Converter4Video.Utils;
    using Converter4Video.ViewModel;
    using System.Windows;
    using System.Windows.Input;
    using AbGui.NotifyIcon;

    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : System.Windows.Window
    {
        #region Static Properties

        public static MainWindow Handle { get; set; }
        public static AbGui.CustomizedFormSwitcher Switcher;
        public static MainView mainView;

        #endregion Static Properties

        #region Private Properties

        /// <summary>
        /// Set only when the registration dialog is declined in AppReady, and written to the log by
        /// the Loaded handler.
        /// </summary>
        private bool closedBecauseDoesntWantToRegister = false;

        #endregion Private Properties

        #region Constructor

        public MainWindow()
        {
            C.ProgramWindow = this;
            DataContext = new MainWindowViewModel();
            // DefaultDirExists is true only when a stored ProgramDefaultDirectory entry names a
            // directory that exists; otherwise SetProgramDefaultDir creates a folder and can
            // return null if that fails.
            if (DefaultDirExists())
            {
                C.ProgramDefaultDirectory = G.Sk.GetEntry("ProgramDefaultDirectory").ToString();
            }
            else if (!DefaultDirExists())
            {
                C.ProgramDefaultDirectory = SetProgramDefaultDir();
            }
            G.log("MainWindow constructor called after static initialization: " + (DateTime.Now - App.startupTime).TotalMilliseconds + "ms");

            // Handle is set before InitializeComponent, so the mouse handlers, which go through
            // MainWindow.Handle, always find it.
            Handle = this;
            InitializeComponent();
            this.MouseLeftButtonDown += OnMoveWindow;
            int x = G.Sk.GetValue("Defaults.MainWindowPositionX", 10);
            int y = G.Sk.GetValue("Defaults.MainWindowPositionY", 10);
            bool changeX = false;
            bool changeY = false;
            // Each axis is accepted on its own if it lies inside the working area of any screen;
            // for example, with one screen spanning 0 to 1920, a saved x of 3000 is rejected and
            // Left keeps its XAML value.
            foreach (ScreenHelper scr in ScreenHelper.AllScreens())
            {
                if (scr.WorkingArea.Left <= x &&
                    x < scr.WorkingArea.Right)
                {
                    changeX = true;
                }
                if (scr.WorkingArea.Top <= y &&
                    y < scr.WorkingArea.Bottom)
                {
                    changeY = true;
                }
            }
            if (changeX)
            {
                Left = x;
            }
            if (changeY)
            {
                Top = y;
            }

            // A value of -1 means no width was saved; a smaller saved width is raised to MinWidth
            // when one is set, so a saved 300 with MinWidth 500 becomes 500.
            int width = G.Sk.GetValue("Defaults.MainWindowWidth", -1);
            if (width != -1)
            {
                if (MinWidth != 0 && width <= MinWidth)
                {
                    width = (int)MinWidth;
                }
                Width = width;
            }
            int height = G.Sk.GetValue("Defaults.MainWindowHeight", -1);
            if (height != -1)
            {
                if (MinHeight != 0 && height <= MinHeight)
                {
                    height = (int)MinHeight;
                }
                Height = height;
            }
            // GetSwitcher copies MFormSwitcher into the static Switcher field.
            this.MainGrid.Children.Add(AbGui.InternalMessageBox.IMessageBox.GetMessageboxPanel());
            GetSwitcher();
        }

        #endregion Constructor

        #region Instance Properties

        public AbGui.CustomizedFormSwitcher FormSwitcher
        {
            get
            {
                return MFormSwitcher;
            }
        }

        #endregion Instance Properties

        #region Instance Methods

        /// <summary>
        /// Exceptions while reading the entries are logged and the method returns false, so the
        /// constructor then creates a new default folder.
        /// </summary>
        private bool DefaultDirExists()
        {
            bool exists = false;
            try
            {
                foreach (AbSettingsKeeper.SettingEntry entry in G.Sk.GetAllEntries())
                {
                    if (entry.Key.Equals("ProgramDefaultDirectory"))
                    {
                        DirectoryInfo info = new DirectoryInfo(entry.Value);
                        if (info.Exists)
                        {
                            exists = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                G.log("problem caused when checking entries about default dir " + ex);
            }
            return exists;
        }

        /// <summary>
        /// On Windows XP the fixed C: folder is used; if it already exists its path is returned
        /// without writing the entry, and the entry is only written when the folder is created.
        /// </summary>
        private string SetProgramDefaultDir()
        {
            string path = null;
            try
            {
                if (IsWindowsXp())
                {
                    if (Directory.Exists("C:\\Converter4Video"))
                    {
                        path = "C:\\Converter4Video";
                    }
                    else
                    {
                        Directory.CreateDirectory("C:\\Converter4Video");
                        G.Sk.SetEntry("ProgramDefaultDirectory", "C:\\Converter4Video");
                        path = "C:\\Converter4Video";
                    }
                }
                else
                {
                    // On other systems the folder sits under the user's Videos folder and the
                    // entry is written every time.
                    string documentPath = Path.Combine(new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.MyVideos)).FullName, "Converter4Video");
                    if (!Directory.Exists(documentPath))
                    {
                        Directory.CreateDirectory(documentPath);
                    }
                    G.Sk.SetEntry("ProgramDefaultDirectory", documentPath);
                    path = documentPath;
                }
            }
            catch (Exception ex)
            {
                G.log("failed to create program folder! " + ex);
            }
            return path;
        }

        void GetSwitcher()
        {
            Switcher = MFormSwitcher;
        }
        #endregion Instance Methods

        /// <summary>
        /// Geometry is saved only in the normal, visible state; width and height are stored only
        /// when strictly between the minimum and the primary working area, so a width of 800 with
        /// MinWidth 600 on a 1920-wide screen is saved.
        /// </summary>
        private void m_window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if ((WindowState != WindowState.Minimized) && (WindowState != WindowState.Maximized) && (Visibility == Visibility.Visible))
            {
                if ((int)Width < ScreenHelper.Primary.WorkingArea.Width && (int)Width > MinWidth)
                {
                    G.Sk.SetEntry("Defaults.MainWindowWidth", (int)Width);
                }
                if ((int)Height < ScreenHelper.Primary.WorkingArea.Height && (int)Height > MinHeight)
                {
                    G.Sk.SetEntry("Defaults.MainWindowHeight", (int)Height);
                }
                G.Sk.SetEntry("Defaults.MainWindowPositionX", (int)Left);
                G.Sk.SetEntry("Defaults.MainWindowPositionY", (int)Top);
            }

            // While notifications are queued or a balloon is open, the handler returns here and
            // the dialog and Shutdown below do not run.
            if (C.N.Queue.Count != 0 || (C.N != null && C.N.CustomBalloon != null && C.N.CustomBalloon.IsOpen))
            {
                return;
            }

            var tstVersionWindow = new TestvesrionWindow();
            tstVersionWindow.ShowDialog();
            Application.Current.Shutdown();
        }

        /// <summary>
        /// The preload window is closed before AppReady shows the registration dialog.
        /// </summary>
        private void m_window_Loaded(object sender, RoutedEventArgs e)
        {
            ProgramPreloadWindow.CloseForm();
            AppReady();
            G.log("MainWindow Loaded finished after calling Regscreen-Test after: "
                + (DateTime.Now - App.startupTime).TotalMilliseconds + "ms (" + closedBecauseDoesntWantToRegister + ")");
        }

        /// <summary>
        /// Notifications are paused while the registration dialog is decided and resumed
        /// afterwards; declining shuts the application down, and a new registration shows a success
        /// balloon before the main view is created and shown without animation.
        /// </summary>
        private void AppReady()
        {
            C.N.PauseNotifications = true;
            if (!AbWpfRegistration.AbWpfRegistration.ShowRegistrationDialogIfNecessary(G.Language, G.Sk,
                G.Affiliate, G.S.AppName, true, true, null, null, null, null))
            {
                closedBecauseDoesntWantToRegister = true;
                Application.Current.Shutdown();
                Close();
            }
            else if (AbWpfRegistration.AbWpfRegistration.NewlyRegistered)
            {
                RegistrationSuccessfulPopup rsPopup = new RegistrationSuccessfulPopup();
                C.N.Balloon(rsPopup, 60000, System.Windows.Controls.Primitives.PopupAnimation.Slide, true);
            }
            C.N.PauseNotifications = false;
            mainView = new MainView();
            mainView.DataContext = new MainViewModel();
            MFormSwitcher.ShowFormWithoutAnim(mainView);
        }

        /// <summary>
        /// Dragging starts only for a normal, active window with the left button held; any failure
        /// is rethrown as an InvalidOperationException that does not carry the original exception.
        /// </summary>
        private void OnMoveWindow(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (MainWindow.Handle.WindowState == WindowState.Normal && MainWindow.Handle.IsActive && e.LeftButton == MouseButtonState.Pressed)
                {
                    MainWindow.Handle.DragMove();
                    e.Handled = true;
                }
            }
            catch (Exception)
            {
                throw new InvalidOperationException("DragMoveFail");
            }
        }

        /// <summary>
        /// Only a window in the normal state is minimized; a maximized window is left as it is.
        /// </summary>
        private void OnMinimizeWindow(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (MainWindow.Handle.WindowState == WindowState.Normal)
                {
                    MainWindow.Handle.WindowState = WindowState.Minimized;
                }
            }
            catch (Exception)
            {
                G.log("Fehler beim minimieren des Fensters aufgetreten");
                throw new InvalidOperationException("Minimizing window failed!");
            }
        }

        /// <summary>
        /// During a conversion the user must confirm with Yes; answering No leaves the window open
        /// and the conversion running.
        /// </summary>
        private void OnCloseWindow(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (Converter4Video.Utils.C.IsConverting)
                {
                    MessageBoxResult result = MessageBox.Show(Converter4Video.Utils.Language.Instance.ConversionIsRunning, Converter4Video.Utils.Language.Instance.CloseWarning, MessageBoxButton.YesNo, MessageBoxImage.Question);
                    if (result == MessageBoxResult.Yes)
                    {
                        MainWindow.Handle.Close();
                        Application.Current.Shutdown();
                    }
                }
                else if (!Converter4Video.Utils.C.IsConverting)
                {
                    MainWindow.Handle.Close();
                    Application.Current.Shutdown();
                }
            }
            catch (Exception)
            {
                G.log("Fehler beim schließen des Fensters aufgetreten");
                throw new InvalidOperationException("Closing window failed!");
            }
        }

        /// <summary>
        /// The header is dimmed to 60% opacity while the window is inactive and restored on
        /// activation.
        /// </summary>
        private void m_window_deactivated(object sender, EventArgs e)
        {
            Header.Opacity = 0.6;
        }

        private void m_window_activated(object sender, EventArgs e)
        {
            Header.Opacity = 1;
        }

        /// <summary>
        /// True only for version 5.1; for example, 5.2 and 6.1 both return false.
        /// </summary>
        private bool IsWindowsXp()
        {
            bool windowsXp = false;
            OperatingSystem os = System.Environment.OSVersion;
            int majorV = os.Version.Major;
            if (majorV == 5)
            {
                int minorV = os.Version.Minor;
                if (minorV == 1)
                {
                    windowsXp = true;
                }

            }
            else if (majorV > 5)
            {
                windowsXp = false;
            }
            return windowsXp;
        }

    }
}
