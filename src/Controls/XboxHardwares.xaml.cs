using System.Windows;
using System.Windows.Controls;

namespace Converter4Video.Controls
{
    /// <summary>
    /// Interaction logic for XboxHardwares.xaml
    /// </summary>
    public partial class XboxHardwares : UserControl
    {
        public XboxHardwares()
        {
            // Loads the XAML markup; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
