/*
 * Exposes this control's formats grid to other code through a static field.
 */
namespace Converter4Video.Controls
{
    using System.Windows.Controls;

    public partial class FormatView : UserControl
    {
        public static Grid FormatsCont;
        public FormatView()
        {
            InitializeComponent();
            // Set after InitializeComponent creates the grid; the last instance built wins.
            FormatsCont = FormatsGrid;
        }
    }
}
