/*
 * A clickable tile with an Icon image and a Title text, each a dependency property whose change
 * callback copies the value into ControlImage or ControlText. Hovering highlights the rectangle,
 * and leaving restores the fill that actualBrush carried over from OnEnter. A click forwards to
 * MainHandler.OnFormatChoosed only when C.CheckedVideo is non-empty; otherwise it shows a prompt.
 */
namespace Converter4Video.Controls {
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using Converter4Video.Handlers;
    using Converter4Video.Utils;

    /// <summary>
    /// Interaction logic for CustomizedControl.xaml
    /// </summary>
    public partial class CustomizedControl : UserControl {
        /// <summary>
        /// The callback fires only when the value changes, so the image stays as the XAML sets it
        /// until Icon is assigned.
        /// </summary>
        public static DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(ImageSource), typeof(CustomizedControl), new PropertyMetadata(new PropertyChangedCallback(IconCallback)));

        static void IconCallback(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            (d as CustomizedControl).ControlImage.Source = (ImageSource)e.NewValue;
        }

        [Category("Common")]
        [Browsable(true)]
        public ImageSource Icon {
            get {
                return (ImageSource)GetValue(CustomizedControl.IconProperty);
            }
            set {
                SetValue(CustomizedControl.IconProperty, value);
            }
        }

        public static DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(CustomizedControl), new PropertyMetadata(new PropertyChangedCallback(TitleCallback)));

        static void TitleCallback(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            (d as CustomizedControl).ControlText.Text = (string)e.NewValue;
        }

        [Category("Common")]
        [Browsable(true)]
        public string Title {
            get { return (string)GetValue(CustomizedControl.TitleProperty); }
            set { SetValue(CustomizedControl.TitleProperty, value); }
        }

        /// <summary>
        /// Holds the fill saved on hover for OnLeave to restore; it is null between a leave and the
        /// next enter.
        /// </summary>
        SolidColorBrush actualBrush;

        public CustomizedControl() {
            InitializeComponent();
        }

        private void OnEnter(object sender, MouseEventArgs e) {
            Cursor = Cursors.Hand;
            CustomizedControl control = sender as CustomizedControl;
            actualBrush = control.ControlRectangle.Fill as SolidColorBrush;
            // Only a #606060 fill is swapped for #FF00A9DA. Any other fill is saved but left as it
            // is. The fill is expected to be a SolidColorBrush here.
            if (actualBrush.Color.Equals(ColorConverter.ConvertFromString("#606060"))) {
                control.ControlRectangle.Fill = new BrushConverter().ConvertFromString("#FF00A9DA") as Brush;
            }
        }

        private void OnLeave(object sender, MouseEventArgs e) {
            Cursor = Cursors.Arrow;
            CustomizedControl control = sender as CustomizedControl;
            control.ControlRectangle.Fill = actualBrush;
            actualBrush = null;
        }

        private void OnFormatChoosed(object sender, MouseButtonEventArgs e) {
            CustomizedControl control = sender as CustomizedControl;
            if (string.IsNullOrEmpty(C.CheckedVideo)) {
                MessageBox.Show(Utils.Language.Instance.ChooseFile, Utils.Language.Instance.ChooseFileHint);
                return;
            }
            else {
                MainHandler.OnFormatChoosed(sender, e);
            }
            // Re-read after the handler so that OnLeave keeps any fill the handler set instead of
            // reverting to the pre-hover one. The early return above skips this, so the fill saved
            // on entry stays in place.
            actualBrush = control.ControlRectangle.Fill as SolidColorBrush;
        }
    }
}
