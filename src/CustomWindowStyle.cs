using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AbGui;

namespace Converter4Video
{
    /// <summary>
    /// Header of a borderless window: dragging it moves the window, its button closes it.
    /// </summary>
    public class CustomWindowStyle : UserControl
    {
        public CustomWindowStyle()
        {
            CloseButton close = new CloseButton { HorizontalAlignment = HorizontalAlignment.Right };
            // MouseDown closes the window on any mouse button, not just the left one.
            close.MouseDown += OnCloseWindow;
            Content = close;
            MouseLeftButtonDown += OnMoveWindow;
        }

        /// <summary>
        /// The window this header belongs to.
        /// </summary>
        public Window MainWindow { get; set; }

        private void OnMoveWindow(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left button held, and this handler fires only on a left press.
            // MainWindow must be set before the header is first clicked.
            MainWindow.DragMove();
        }

        private void OnCloseWindow(object sender, MouseButtonEventArgs e)
        {
            MainWindow.Close();
            // Marking the press handled keeps the header's MouseLeftButtonDown from firing, so
            // OnMoveWindow never tries to drag the window just closed.
            e.Handled = true;
        }
    }
}
