using System.Windows;
using System.Windows.Controls;

namespace Converter4Video.Controls
{
    /// <summary>
    /// Interaction logic for LgHardwares.xaml
    /// </summary>
    public partial class LgHardwares : UserControl
    {
        /// <summary>
        /// All content and behaviour come from the XAML loaded here.
        /// </summary>
        public LgHardwares()
        {
            InitializeComponent();
        }
    }
}
