/*
 * Code-behind for a window that passes quality-selection mouse clicks to
 * MainHandler.OnQualityChoosed with the same sender and event arguments, ignoring calls that have
 * no sender.
 */
namespace Converter4Video.Forms
{
    using System.Windows;
    using System.Windows.Input;

    using Converter4Video.Handlers;

    /// <summary>
    /// Interaction logic for ExpertsConversionWindow.xaml
    /// </summary>
    public partial class ExpertsConversionWindow : Window
    {
        public ExpertsConversionWindow()
        {
            this.InitializeComponent();
        }

        private void OnQualityChoosed(object sender, MouseButtonEventArgs e)
        {
            if (sender != null)
            {
                MainHandler.OnQualityChoosed(sender, e);
            }
        }
    }
}
