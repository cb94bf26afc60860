/*
 * Code-behind for a user control whose constructor only builds its XAML-declared element tree
 * through InitializeComponent.
 */
namespace Converter4Video.Controls {
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for AndroidHardwares.xaml
    /// </summary>
    public partial class AndroidHardwares : UserControl {
        public AndroidHardwares() {
            InitializeComponent();
        }
    }
}
