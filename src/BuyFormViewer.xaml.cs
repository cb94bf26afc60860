/*
 * Shows a purchase prompt window that is owned by the main window and centred on screen. Its texts
 * come from the localized strings in C.L. Clicking the yes panel opens the buy link and closes the
 * window, and clicking the no panel just closes it. For German, the person image is replaced at
 * construction.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using AbGui;
using Converter4Video.Forms;
using Converter4Video.Utils;
using AbSettings;

namespace Converter4Video
{
    public partial class BuyFormViewer
    {
        #region Public methods

        public BuyFormViewer()
        {
            InitializeComponent();

            // Making the main window the owner keeps this prompt above it and minimizes it along
            // with it.
            Owner = MainWindow.Handle;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;

            m_yes.Title = C.L.Buy_YesTitle;
            m_yes.Info = C.L.Buy_YesText;

            m_no.Title = C.L.Buy_NoTitle;

            m_header.MainWindow = this;

            if (Utils.Language.IsGermanStatic())
            {
                // BeginInit and EndInit bracket the UriSource assignment, so the bitmap loads only
                // after its source is set.
                var emo = new BitmapImage();

                emo.BeginInit();
                emo.UriSource = new Uri("pack://application:,,,/AbGui;component/Images/alex_v2.png");

                emo.EndInit();

                imagePerson.Source = emo;
            }
        }

        #endregion

        #region Event methods

        private void m_yes_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Helper.CreateProcess(G.S.BuyLink_de);

            Close();
        }

        private void m_no_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Close();
        }

        private void m_yes_Loaded(object sender, RoutedEventArgs e)
        {
        }
        #endregion
    }
}
