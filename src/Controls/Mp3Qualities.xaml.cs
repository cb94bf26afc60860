/*
 * Code-behind whose constructor builds the XAML-defined content and which also holds one static
 * string list.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Converter4Video.Controls
{
    /// <summary>
    /// Interaction logic for Mp3Qualities.xaml
    /// </summary>
    public partial class Mp3Qualities : UserControl
    {
        /// <summary>
        /// Static, so every instance shares this one list; it starts empty.
        /// </summary>
        public static List<string> SelectedQuality = new List<string>();

        public Mp3Qualities()
        {
            InitializeComponent();
        }
    }
}
