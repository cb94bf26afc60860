/*
 * Code-behind for a user control whose constructor only builds its XAML-declared element tree via
 * InitializeComponent.
 */
namespace Converter4Video.Controls {
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for BlackberryHardwares.xaml
    /// </summary>
    public partial class BlackberryHardwares : UserControl {
        public BlackberryHardwares() {
            InitializeComponent();
        }
    }
}
