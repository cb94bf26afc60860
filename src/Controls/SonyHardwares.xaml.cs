using System.Windows;
using System.Windows.Controls;

namespace Converter4Video.Controls
{
    /// <summary>
    /// Interaction logic for SonyHardwares.xaml
    /// </summary>
    public partial class SonyHardwares : UserControl
    {
        public SonyHardwares()
        {
            // Loads the XAML markup; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
