/*
 * Places a popup owned by the main window 250 units right of and 300 units below the main window's
 * top-left corner.
 */
using System.Windows;

namespace Converter4Video.Forms
{
    /// <summary>
    /// Interaction logic for LoadPopup.xaml
    /// </summary>
    public partial class LoadPopup : Window
    {
        public LoadPopup()
        {
            InitializeComponent();
            Owner = MainWindow.Handle;
            Left = Owner.Left + 250;
            Top = Owner.Top + 300;
        }
    }
}
