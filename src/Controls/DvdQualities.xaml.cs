using System.Windows;
using System.Windows.Controls;

namespace Converter4Video.Controls
{
    /// <summary>
    /// Interaction logic for DvdQualities.xaml
    /// </summary>
    public partial class DvdQualities : UserControl
    {
        /// <summary>
        /// All content and behaviour come from the XAML loaded here.
        /// </summary>
        public DvdQualities()
        {
            InitializeComponent();
        }
    }
}
