/*
 * A hoverable, clickable tile whose image and title are exposed as IconH and TitleH; their change
 * callbacks copy each value into ControlImage and ControlText. Hovering swaps a #606060 fill for a
 * highlight, and leaving restores the fill saved in actualBrush. A click forwards to
 * MainHandler.OnHardwareChoosed only when C.CheckedVideo is non-empty; otherwise it shows a
 * prompt.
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
    /// Interaction logic for CustomizedHardwareControl.xaml
    /// </summary>
    public partial class CustomizedHardwareControl : UserControl {
        /// <summary>
        /// Registered under "IconH", the same name as the wrapper property below, not the name of
        /// this field.
        /// </summary>
        public static DependencyProperty IconProperty =
            DependencyProperty.Register("IconH", typeof(ImageSource), typeof(CustomizedHardwareControl),
                new PropertyMetadata(new PropertyChangedCallback(IconCallback)));

        private static void IconCallback(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            (d as CustomizedHardwareControl).ControlImage.Source = (ImageSource)e.NewValue;
        }

        [Category("Common")]
        [Browsable(true)]
        public ImageSource IconH {
            get {
                return (ImageSource)GetValue(CustomizedHardwareControl.IconProperty);
            } set {
                SetValue(CustomizedHardwareControl.IconProperty, value);
            }
        }

        /// <summary>
        /// Registered as "TitleH" to match the TitleH wrapper property.
        /// </summary>
        public static DependencyProperty TitleProperty =
            DependencyProperty.Register("TitleH", typeof(string), typeof(CustomizedHardwareControl),
                new PropertyMetadata(new PropertyChangedCallback(TitleCallback)));

        private static void TitleCallback(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            (d as CustomizedHardwareControl).ControlText.Text = (string)e.NewValue;
        }

        [Browsable(true)]
        [Category("Common")]
        public string TitleH {
            get {
                return (string)GetValue(CustomizedHardwareControl.TitleProperty);
            } set {
                SetValue(CustomizedHardwareControl.TitleProperty, value);
            }
        }

        SolidColorBrush actualBrush;

        public CustomizedHardwareControl() {
            InitializeComponent();
        }

        private void OnEnter(object sender, MouseEventArgs e) {
            Cursor = Cursors.Hand;
            CustomizedHardwareControl control = sender as CustomizedHardwareControl;
            actualBrush = control.ControlRectangle.Fill as SolidColorBrush;
            // For example, a #606060 fill becomes #FF00A9DA, while any other fill is saved but
            // left unhighlighted.
            if (actualBrush.Color.Equals(ColorConverter.ConvertFromString("#606060"))) {
                control.ControlRectangle.Fill = new BrushConverter().ConvertFromString("#FF00A9DA") as Brush; 
            }
        }

        private void OnLeave(object sender, MouseEventArgs e) {
            Cursor = Cursors.Arrow;
            CustomizedHardwareControl control = sender as CustomizedHardwareControl;
            control.ControlRectangle.Fill = actualBrush;
            // Cleared so that no saved brush outlives the hover.
            actualBrush = null;
        }

        private void OnHardwareChoosed(object sender, MouseButtonEventArgs e) {
            CustomizedHardwareControl control = sender as CustomizedHardwareControl;
            // With no video chosen, only a prompt is shown and MainHandler is not called.
            if (string.IsNullOrEmpty(C.CheckedVideo)) {
                MessageBox.Show(Utils.Language.Instance.ChooseFile, Utils.Language.Instance.ChooseFileHint); 
            } else {
                MainHandler.OnHardwareChoosed(sender, e);   
            }
            // Runs on both branches, so the next OnLeave restores the fill as it stands after the
            // click rather than the one saved on entry.
            actualBrush = control.ControlRectangle.Fill as SolidColorBrush;
        }
    }
}
