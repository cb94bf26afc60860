/*
 * Opens the experts settings window over the main window, with the quality control named Original
 * painted blue and recorded as the selected quality. Like the other dialogs, it can be dragged
 * with the left mouse button and keeps its latest instance in static fields. Closing it paints
 * every control in the quality view grey, clears the selected quality and sets IsExpertsSettingsOn
 * to false before the window closes.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Input;
using Converter4Video.Controls;
using Converter4Video.Utils;

namespace Converter4Video.Forms
{
    /// <summary>
    /// Interaction logic for ExpertsConversion.xaml
    /// </summary>
    public partial class ExpertsConversion : Window
    {
        public static Window ActualWindow;
        public static ExpertsConversion Handle { get; set; }

        public ExpertsConversion()
        {
            InitializeComponent();
            MouseLeftButtonDown += OnMoveWindow;
            Owner = MainWindow.Handle;
            C.SelectedQuality = "Original";
            Original.ControlRectangle.Fill = new BrushConverter().ConvertFromString("#FF00A9DA") as Brush;
            ActualWindow = this;
            ExpertsConversion.Handle = this;
        }

        private void OnMoveWindow(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Left button needed to avoid stuck on double click.
                if (Handle.WindowState == WindowState.Normal && (Handle.IsActive && e.LeftButton == MouseButtonState.Pressed))
                { 
                    // Only a normal-sized, active window is dragged, so in any other state the
                    // mouse event is left unhandled.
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
            foreach (CustomizedQualityControl control in QualityView.AllQualityControls)
            {
                control.ControlRectangle.Fill = new BrushConverter().ConvertFromString("#606060") as Brush;
            }
            C.SelectedQuality = null;
            C.IsExpertsSettingsOn = false;
            ExpertsConversion.Handle.Close();
        }
    }
}
