using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;


namespace Converter4Video.Controls
{
    /// <summary>
    /// Interaction logic for CustomizedQualityControl.xaml
    /// </summary>
    public partial class CustomizedQualityControl
    {
        /// <summary>
        /// Holds the fill seen on mouse enter or after a click. OnLeave writes it back, so the
        /// hover colour never sticks.
        /// </summary>
        private SolidColorBrush _actualBrush;

        // Using a DependencyProperty as the backing store for Icon.  This enables animation, styling, binding, etc...
        public static DependencyProperty IconProperty =
            DependencyProperty.Register("Icon", typeof(ImageSource), typeof(CustomizedQualityControl), new PropertyMetadata(IconCallback));
        // Using a DependencyProperty as the backing store for Title.  This enables animation, styling, binding, etc...
        public static DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(CustomizedQualityControl), new PropertyMetadata(TitleCallback));
        // Using a DependencyProperty as the backing store for TitleHint.  This enables animation, styling, binding, etc...
        public static DependencyProperty TitleHintProperty =
            DependencyProperty.Register("TitleHint", typeof(string), typeof(CustomizedQualityControl), new PropertyMetadata(TitleHintCallback));

        public CustomizedQualityControl()
        {
            InitializeComponent();
        }

        // Property change callbacks (just to be able to set two-way bindings)
        private static void IconCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((CustomizedQualityControl)d).ControlImage.Source = (ImageSource)e.NewValue;
        }

        [Category("Common"), Browsable(true)]
        public ImageSource Icon
        {
            get { return (ImageSource)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        private static void TitleCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((CustomizedQualityControl)d).ControlText.Text = (string)e.NewValue;
        }

        [Category("Common"), Browsable(true)]
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        private static void TitleHintCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((CustomizedQualityControl)d).ControlTextHint.Text = (string)e.NewValue;
        }

        [Category("Common"), Browsable(true)]
        public string TitleHint
        {
            get { return (string)GetValue(TitleHintProperty); }
            set { SetValue(TitleHintProperty, value); }
        }

        // OnEnter event - called when mouse moves into our control area - changes the background
        private void OnEnter(object sender, MouseEventArgs e)
        {
            // The hand cursor marks the control as clickable. OnLeave switches back to the arrow.
            Cursor = Cursors.Hand;
            var device = sender as CustomizedQualityControl;

            // Captured before any change so OnLeave can restore the exact prior fill.
            _actualBrush = device.ControlRectangle.Fill as SolidColorBrush;

            // Only a #606060 fill gets the hover colour. Any other fill is left as is, but it is
            // still restored on leave.
            if (_actualBrush.Color.Equals(ColorConverter.ConvertFromString("#606060")))
            {
                device.ControlRectangle.Fill =
                    new BrushConverter().ConvertFromString("#FF00A9DA") as Brush;
            }
        }

        // OnLeave event - called when mouse moves out of control area - restores the background
        private void OnLeave(object sender, MouseEventArgs e)
        {
            Cursor = Cursors.Arrow;
           var device = sender as CustomizedQualityControl;

           device.ControlRectangle.Fill = _actualBrush;
           // Cleared so the next enter records a fresh fill.
           _actualBrush = null;
        }

        private void OnQualityChoosed(object sender, MouseButtonEventArgs e)
        {
            var device = sender as CustomizedQualityControl;
            if (sender != null)
            {
                // MainHandler runs first, so the fill read below is whatever it set. Leaving then
                // keeps that fill instead of going back to the pre-hover one.
                Handlers.MainHandler.OnQualityChoosed(sender, e);
            }

            _actualBrush = device.ControlRectangle.Fill as SolidColorBrush;
        }
    }
}
