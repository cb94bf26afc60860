/*
 * Exposes this control's devices grid to other code through a static field.
 */
namespace Converter4Video.Controls
{
    using System.Windows.Controls;

    public partial class HardwareView : UserControl
    {
        public static Grid DevicesCont;
        public HardwareView()
        {
            InitializeComponent();
            // Set after InitializeComponent creates the grid; the last instance built wins.
            DevicesCont = DevicesGrid;
        }
    }
}
