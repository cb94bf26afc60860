/*
 * Sets up the upload credentials dialog. The constructor publishes the password, tags and checkbox
 * controls and the window itself through static fields, restores position and size from the stored
 * Defaults.MainWindow values, and prefills the user name from the Username entry. The save
 * checkbox starts checked when C.MustSave is set, and OnSaveCredentials copies the checkbox state
 * back to C.MustSave. Cancel and the close control both close the window, and dragging the body
 * moves it.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System;
using System.Windows.Media;
using System.Windows.Media.Animation;
using AbSettings;
using Color = System.Windows.Media.Color;
using ColorConverter = System.Windows.Media.ColorConverter;
using Converter4Video.Utils;

namespace Converter4Video.Forms
{
    /// <summary>
    /// Interaction logic for YoutubeRegisterWindow.xaml
    /// </summary>
    public partial class YoutubeRegisterWindow
    {
        #region variables

        public static System.Windows.Controls.Image Uploader;
        public static System.Windows.Controls.PasswordBox UserPassword;
        public static System.Windows.Controls.CheckBox IsPrivat;
        public static System.Windows.Controls.CheckBox CanSave;
        public static System.Windows.Controls.TextBox UserTags;
        public static System.Windows.Window ActualWindow;
        public static YoutubeRegisterWindow Handle;

        #endregion

        #region constructor

        public YoutubeRegisterWindow()
        {
            InitializeComponent();
            MouseLeftButtonDown += OnMoveWindow;
            Owner = MainWindow.Handle;
            // Must run before anything reads CanSave, because the static fields stay null until
            // this assigns them.
            GetFormElements();
            Handle = this;
            // Position reads the same keys as the main window, falling back to 10 for each
            // coordinate.
            int x = AbSettings.G.Sk.GetValue("Defaults.MainWindowPositionX", 10);
            int y = AbSettings.G.Sk.GetValue("Defaults.MainWindowPositionY", 10);

            // X and Y are checked independently across all monitors, so x may fall in one
            // monitor's working area and y in another's. For example, x 10 passes on a monitor
            // spanning 0 to 1920, while x -500 fails when no monitor extends left of 0 and leaves
            // Left unchanged.
            bool isInXBounds = false;
            bool isInYBounds = false;
            foreach (ScreenHelper monitor in ScreenHelper.AllScreens())
            {
                if (monitor.WorkingArea.Left <= x)
                {
                    if (x < monitor.WorkingArea.Right)
                    {
                        isInXBounds = true;
                    }
                }
                if (monitor.WorkingArea.Top <= y)
                {
                    if (y < monitor.WorkingArea.Bottom)
                    {
                        isInYBounds = true;
                    }
                }
            }

            if (isInXBounds)
            {
                Left = x;
            }
            if (isInYBounds)
            {
                Top = y;
            }

            // -1 marks a missing stored width. A stored width at or below a nonzero MinWidth is
            // raised to it, so 200 with MinWidth 400 gives 400; when MinWidth is 0 the stored
            // value is used as is.
            int width = AbSettings.G.Sk.GetValue("Defaults.MainWindowWidth", -1);
            if (width != -1)
            {
                if (MinWidth != 0 && width <= MinWidth)
                {
                    width = (int)MinWidth;
                }
                Width = width;
            }

            // Height follows the same rule as width, using MinHeight.
            int height = AbSettings.G.Sk.GetValue("Defaults.MainWindowHeight", -1);
            if (height != -1)
            {
                if (MinHeight != 0 && height <= MinHeight)
                {
                    height = (int)MinHeight;
                }
                Height = height;
            }

            // The entry is fetched up to three times; the text box is filled only when the entry
            // exists and its string form is non-empty.
            if ((AbSettings.G.Sk.GetEntry("Username") != null) &&
                (!string.IsNullOrEmpty(AbSettings.G.Sk.GetEntry("Username").ToString())))
            {
                Username.Text = AbSettings.G.Sk.GetEntry("Username").ToString();
            }
        }

        #endregion

        #region events

        private void OnCancelUpload(object sender, RoutedEventArgs e)
        {
            if (sender != null)
            {
                Close();
            }
        }

        #endregion
        
        #region methods

        private void GetFormElements()
        {
            UserPassword = Password;
            UserTags = Tags;
            IsPrivat = PrivatCheckbox;
            CanSave = SaveCheckbox;
            
            // ActualWindow and Handle both end up referencing this instance, so each new dialog
            // replaces the previous one in the static fields.
            ActualWindow = this;

            if (C.MustSave)
            {
                CanSave.IsChecked = true;
            }
        }

        private void OnMoveWindow(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (Handle.WindowState == System.Windows.WindowState.Normal && Handle.IsActive &&
                    e.LeftButton == MouseButtonState.Pressed)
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

        private void OnCloseWindow(object sender, MouseButtonEventArgs e)
        {
            Handle.Close();
        }

        
        #endregion

        private void OnSaveCredentials(object sender, RoutedEventArgs e)
        {
            // IsChecked is nullable; an indeterminate null state matches neither branch and leaves
            // C.MustSave unchanged.
            if (CanSave.IsChecked == false)
            {
                C.MustSave = false;
            }
            else if (CanSave.IsChecked == true)
            {
                C.MustSave = true;
            }
        }
    }
}
