/*
 * Code-behind for a WPF user control that loads its XAML content in the constructor and holds one
 * static list of strings.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Converter4Video.Controls
{
    /// <summary>
    /// Interaction logic for NokiaHardwares.xaml
    /// </summary>
    public partial class NokiaHardwares : UserControl
    {
        /// <summary>
        /// Static, so all instances share one list, and it starts empty.
        /// </summary>
        public static List<string> SelectedQuality = new List<string>();
        public NokiaHardwares()
        {
            InitializeComponent();
        }
    }
}
