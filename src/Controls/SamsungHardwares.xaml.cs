/*
 * Code-behind for a WPF user control whose constructor only loads its XAML-defined content through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace Converter4Video.Controls
{
    /// <summary>
    /// Interaction logic for SamsungHardwares.xaml
    /// </summary>
    public partial class SamsungHardwares : UserControl
    {
        public SamsungHardwares()
        {
            InitializeComponent();
        }
    }
}
