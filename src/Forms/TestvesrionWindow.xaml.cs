/*
 * Shows how many of 30 days remain since AbSettings.G.FirstInstallDateTime, computed once in the
 * constructor by SetResttime. Once more than 30 whole days have passed, the count reads 0, an
 * expiry hint appears and IsExpired is set, so closing the window then shuts down the whole
 * application. The upgrade button opens a German or English purchase link depending on the current
 * language and then closes the window. Both the header and the window body start a drag move.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using AbSettings;
using Converter4Video.Utils;

namespace Converter4Video.Forms
{
    /// <summary>
    /// Interaction logic for TestVersionWindow.xaml
    /// </summary>
    public partial class TestvesrionWindow : Window
    {
        /// <summary>
        /// Instance property pointing at the window itself; it is set before SetResttime runs and
        /// is used by the close, move and upgrade handlers.
        /// </summary>
        public TestvesrionWindow Handle { get; set; }
        public TextBlock ActualResttime;
        public TextBlock ActualVersionHint;
        public Button UpgradeBtn;
        public TextBlock NoUpgradeLnk;
        private bool IsExpired;

        #region constructor

        public TestvesrionWindow()
        {
            InitializeComponent();
            MouseLeftButtonDown += OnMoveWindow;
            // The header drags without the state, focus and button checks that OnMoveWindow
            // applies.
            Header.MouseLeftButtonDown += (sender, e) => { Handle.DragMove(); };
            Handle = this;
            ActualResttime = Resttime;
            ActualVersionHint = TestVersionHint;
            UpgradeBtn = Upgrade;
            NoUpgradeLnk = NoUpgrade;
            SetResttime();
        }

        #endregion

        #region events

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

        /// <summary>
        /// Sets the hand cursor while the pointer is over the sending element; OnChangeBackCursor
        /// restores the arrow.
        /// </summary>
        private void OnChangeCursor(object sender, MouseEventArgs e)
        {
            if (sender != null)
            {
                Cursor = System.Windows.Input.Cursors.Hand;
            }
        }

        private void OnChangeBackCursor(object sender, MouseEventArgs e)
        {
            if (sender != null)
            {
                Cursor = System.Windows.Input.Cursors.Arrow;
            }
        }

        private void OnCloseWindow(object sender, MouseButtonEventArgs e)
        {
            Handle.Close();

            if (IsExpired)
            {
                Application.Current.Shutdown();
            }
        }

        private void SetResttime()
        {
            DateTime now = DateTime.Now;
            DateTime installDate = AbSettings.G.FirstInstallDateTime;
            // Days counts whole days only. Installed 31 days and 5 hours ago gives 31, which is
            // expired; 30 days and 23 hours gives 30, which shows 0 but is not yet expired.
            TimeSpan t = now.Subtract(installDate);
            if (t.Days > 30)
            {
                ActualResttime.Text = " 0";
                ActualVersionHint.Text = Converter4Video.Utils.Language.Instance.VersionExpiredHint;
                IsExpired = true;
            }
            // A negative span, when the clock is earlier than the install date, matches neither
            // branch and leaves the text and IsExpired unchanged.
            if ((t.Days >= 0) && (t.Days <= 30))
            {
                ActualResttime.Text = (30 - t.Days).ToString(CultureInfo.InvariantCulture);
                IsExpired = false;
            }
        }

        private void OnFullUpgrade(object sender, RoutedEventArgs e)
        {
            // The German link is used only when the language is German and that link is non-empty;
            // otherwise the English link is tried, and if it is also empty nothing opens, though
            // the window still closes.
            if (Converter4Video.Utils.Language.Instance.IsGerman() && !string.IsNullOrEmpty(AbSettings.G.S.BuyLink_de))
            {
                AbGui.Helper.CreateProcess(AbSettings.G.S.BuyLink_de);
            }
            else if (!string.IsNullOrEmpty(AbSettings.G.S.BuyLink_en))
            {
                AbGui.Helper.CreateProcess(AbSettings.G.S.BuyLink_en);
            }
            Handle.Close();
        }

        #endregion
    }
}
