namespace Converter4Video.Controls {
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for AppleHardwares.xaml
    /// </summary>
    public partial class AppleHardwares : UserControl {
        /// <summary>
        /// Builds the layout from the XAML; this control adds no behaviour in code.
        /// </summary>
        public AppleHardwares() {
            InitializeComponent();
        }
    }
}
