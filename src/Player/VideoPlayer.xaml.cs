using System;
using System.Windows;

namespace Converter4Video.Player
{
    /// <summary>
    /// Interaction logic for VideoPlayer.xaml: plays a preview; Play is off while it runs.
    /// </summary>
    public partial class VideoPlayer : Window
    {
        public VideoPlayer()
        {
            InitializeComponent();
            Owner = Forms.MainWindow.Handle;
        }

        private void OnPlay(object sender, RoutedEventArgs e)
        {
            Player.Play();
            Play.IsEnabled = false;
        }

        private void OnMediaEnded(object sender, RoutedEventArgs e)
        {
            Player.Stop();
            Play.IsEnabled = true;
        }

        private void OnClosed(object sender, EventArgs e)
        {
            Player.Close();
        }
    }
}
