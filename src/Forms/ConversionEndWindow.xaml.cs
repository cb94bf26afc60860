/*
 * Shows a window owned by the main window that can be dragged by pressing the left mouse button
 * anywhere on it. The constructor stores each new instance in the static Handle, and the drag and
 * close handlers act on that reference rather than on the sender. The choice handler keeps exactly
 * one of four radio buttons checked by clearing the other three itself.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace Converter4Video.Forms
{
    /// <summary>
    /// Interaction logic for ConversionEndWindow.xaml
    /// </summary>
    public partial class ConversionEndWindow : Window
    {
        public static ConversionEndWindow Handle { get; set; }

        public ConversionEndWindow()
        {
            Owner = MainWindow.Handle;
            InitializeComponent();
            MouseLeftButtonDown += OnMoveWindow;
            ConversionEndWindow.Handle = this;
        }

        /// <summary>
        /// Checks the clicked button, then unchecks every other button in the list, so exactly one
        /// of the four choices stays selected.
        /// </summary>
        private void OnCheckChoice(object sender, RoutedEventArgs e)
        {
            List<RadioButton> radioButtonList = new List<RadioButton>() { ShowCheck, CopyCheck, NothingCheck, PlayCheck };
            if (null != sender)
            {
                RadioButton rbtn = sender as RadioButton;
            rbtn.IsChecked = true;
                foreach (RadioButton rb in radioButtonList)
                {
                    if (!rb.Equals(rbtn))
                        rb.IsChecked = false;
                }
            }
        }

        private void OnMoveWindow(object sender, MouseButtonEventArgs e)
        {
            try
            {
                ConversionEndWindow.Handle.DragMove();
                e.Handled = true;
            }
            catch (Exception er)
            {
                throw new InvalidOperationException("DragMoveFail" + er);
            }
        }

        void OnCloseWindow(object sender, MouseButtonEventArgs e)
        {
            ConversionEndWindow.Handle.Close();
        }
    }
}
