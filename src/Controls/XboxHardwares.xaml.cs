using System.Windows;
using System.Windows.Controls;
using Converter4Video.Helpers;
using Converter4Video.Classes;
using Converter4Video.Models;
using Priretro.AbSettings.Helpers;

namespace Converter4Video.Controls
{
    /// <summary>
    /// Interaction logic for XboxHardwares.xaml
    /// </summary>
    public partial class XboxHardwares : UserControl
    {
        public XboxHardwares()
        {
            InitializeComponent();
        }
    }
}
