/*
 * Shows an upgrade window owned by the main window that can be dragged with the left mouse button
 * and closed from its own close handler. Its cursor handlers switch the window cursor to a hand
 * and back to an arrow. The upgrade action passes a buy link from the shared settings to
 * Helper.CreateProcess. It prefers the German link when the interface language is German and that
 * link is non-empty, and otherwise uses the English link if it is non-empty. The window then
 * closes whether or not a link was used.
 */
using System;
using System.Windows;
using System.Windows.Input;

using AbGui;
using AbSettings;

using Converter4Video.Utils;

namespace Converter4Video.Forms
{
    /// <summary>
    /// Interaction logic for ProWindow.xaml
    /// </summary>
    public partial class ProWindow : Window
    {
        /// <summary>
        /// Unlike the other dialogs, Handle here is per instance and always refers to this window
        /// itself.
        /// </summary>
        public ProWindow Handle { get; set; }

        public ProWindow()
        {
            InitializeComponent();
            MouseLeftButtonDown += OnMoveWindow;
            Handle = this;
            Owner = MainWindow.Handle;
        }

        private void OnMoveWindow(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (Handle.WindowState == WindowState.Normal && (Handle.IsActive && e.LeftButton == MouseButtonState.Pressed))
                { 
                    Handle.DragMove();
                    e.Handled = true;
                }
            }
            catch (Exception er)
            {
                throw new InvalidOperationException("DragMoveFail" + er);
            }
        }

        private void OnCloseWindow(object sender, MouseButtonEventArgs e)
        {
            Handle.Close();
        }

        private void OnChangeCursor(object sender, MouseEventArgs e)
        {
            if (null != sender)
            {
                Cursor = Cursors.Hand;
            }
        }

        private void OnChangeBackCursor(object sender, MouseEventArgs e)
        {
            if (null != sender)
            {
                Cursor = Cursors.Arrow;
            }
        }

        private void OnUpgrade(object sender, RoutedEventArgs e)
        {
            if (Utils.Language.Instance.IsGerman() && !String.IsNullOrEmpty(G.S_OtherSettings["BuyLinkLite_de"]))
            {
                Helper.CreateProcess(G.S_OtherSettings["BuyLinkLite_de"]);
            }
            else if (!String.IsNullOrEmpty(G.S_OtherSettings["BuyLinkLite_en"]))
            {
                Helper.CreateProcess(G.S_OtherSettings["BuyLinkLite_en"]);
            }
            Handle.Close();
        }
    }
}
