/*
 * A hoverable, clickable tile with an icon, a title and a hint line. Each is a dependency property
 * whose change callback copies the value into ControlImage, ControlText or ControlTextHint.
 * Hovering swaps a #606060 rectangle fill for a highlight, and leaving restores the fill saved in
 * actualBrush. A click forwards to MainHandler.OnDeviceQualityChoosed without first checking for a
 * chosen video.
 */
namespace Converter4Video.Controls {
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Input;
    using Converter4Video.Handlers;

    /// <summary>
    /// Interaction logic for CustomizedDeviceControl.xaml
    /// </summary>
    public partial class CustomizedDeviceControl : UserControl {
        public static DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(ImageSource), typeof(CustomizedDeviceControl), new PropertyMetadata(new PropertyChangedCallback(IconCallback)));

        static void IconCallback(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            (d as CustomizedDeviceControl).ControlImage.Source = (ImageSource)e.NewValue;
        }

        [Category("Common")]
        [Browsable(true)]
        public ImageSource Icon {
            get {
                return (ImageSource)GetValue(CustomizedDeviceControl.IconProperty);
            }
            set {
                SetValue(CustomizedDeviceControl.IconProperty, value);
            }
        }

        public static DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(CustomizedDeviceControl), new PropertyMetadata(new PropertyChangedCallback(TitleCallback)));

        static void TitleCallback(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            (d as CustomizedDeviceControl).ControlText.Text = (string)e.NewValue;
        }

        [Browsable(true)]
        [Category("Common")]
        public string Title {
            get { return (string)GetValue(CustomizedDeviceControl.TitleProperty); }
            set { SetValue(CustomizedDeviceControl.TitleProperty, value); }
        }

        /// <summary>
        /// Follows the same pattern as Title; the name "TitleHint" matches the wrapper property
        /// below.
        /// </summary>
        public static DependencyProperty TitleHintProperty = DependencyProperty.Register("TitleHint", typeof(string), typeof(CustomizedDeviceControl), new PropertyMetadata(new PropertyChangedCallback(TitleHintCallback)));

        static void TitleHintCallback(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            (d as CustomizedDeviceControl).ControlTextHint.Text = (string)e.NewValue;
        }

        [Category("Common")]
        [Browsable(true)]
        public string TitleHint {
            get { return (string)GetValue(CustomizedDeviceControl.TitleHintProperty); }
            set { SetValue(CustomizedDeviceControl.TitleHintProperty, value); }
        }

        /// <summary>
        /// Carries the rectangle fill from OnEnter to OnLeave and is cleared after each restore.
        /// </summary>
        SolidColorBrush actualBrush;

        public CustomizedDeviceControl() {
            InitializeComponent();
        }

        private void OnEnter(object sender, MouseEventArgs e) {
            CustomizedDeviceControl control = sender as CustomizedDeviceControl;
            Cursor = Cursors.Hand;
            actualBrush = control.ControlRectangle.Fill as SolidColorBrush;
            // For example, a #606060 fill becomes #FF00A9DA on hover and comes back on leave,
            // while a fill of any other color stays unchanged in both directions.
            if (actualBrush.Color.Equals(ColorConverter.ConvertFromString("#606060"))) {
                control.ControlRectangle.Fill = new BrushConverter().ConvertFromString("#FF00A9DA") as Brush;
            }
        }

        private void OnLeave(object sender, MouseEventArgs e) {
            Cursor = Cursors.Arrow;
            CustomizedDeviceControl control = sender as CustomizedDeviceControl;
            // When OnEnter did not swap the fill, this reassigns the same brush object it read, so
            // nothing visibly changes.
            control.ControlRectangle.Fill = actualBrush;
            actualBrush = null;
        }

        private void OnDeviceQualityChoosed(object sender, MouseButtonEventArgs e) {
            CustomizedDeviceControl control = sender as CustomizedDeviceControl;
            if(sender != null) {
                // Forwards the click whether or not a video has been chosen, unlike the format and
                // hardware tiles.
                MainHandler.OnDeviceQualityChoosed(sender, e);
            }
            // Re-reads the fill after the handler, so the next OnLeave keeps whatever fill the
            // handler applied.
            actualBrush = control.ControlRectangle.Fill as SolidColorBrush;
        }
    }
}
