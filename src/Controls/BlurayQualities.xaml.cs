/*
 * Code-behind for a user control that builds its XAML layout and holds one static list of strings.
 */
namespace Converter4Video.Controls {
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for BlurayQualities.xaml
    /// </summary>
    public partial class BlurayQualities : UserControl {
        /// <summary>
        /// Static, so every instance shares this one list; it is created once and nothing here
        /// clears it.
        /// </summary>
        public static List<string> SelectedQuality = new List<string>();
        public BlurayQualities() {
            InitializeComponent();
        }
    }
}
