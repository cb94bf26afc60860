// Part of the AbGui stand-in: the program's balloon notifications, each shown in a popup over
// the program for a given time; while notifications are paused, queued ones wait.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Threading;

namespace AbGui.NotifyIcon
{
    public class Notifier
    {
        private bool _pauseNotifications;

        public Notifier()
        {
            Queue = new Queue<Popup>();
        }

        /// <summary>
        /// Balloons waiting for the pause to end.
        /// </summary>
        public Queue<Popup> Queue { get; private set; }

        /// <summary>
        /// The balloon shown last.
        /// </summary>
        public Popup CustomBalloon { get; private set; }

        public bool PauseNotifications
        {
            get { return _pauseNotifications; }
            set
            {
                _pauseNotifications = value;
                while (!_pauseNotifications && Queue.Count != 0)
                {
                    Open(Queue.Dequeue());
                }
            }
        }

        /// <summary>
        /// Shows the element for the given milliseconds; while paused, queueWhenPaused keeps it
        /// for later, else it is dropped.
        /// </summary>
        public void Balloon(UIElement element, int milliseconds, PopupAnimation animation, bool queueWhenPaused)
        {
            Popup popup = new Popup
            {
                Child = element,
                PopupAnimation = animation,
                AllowsTransparency = true,
                Placement = PlacementMode.Center,
                PlacementTarget = Application.Current.MainWindow
            };
            DispatcherTimer timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(milliseconds) };
            timer.Tick += (sender, e) =>
            {
                timer.Stop();
                popup.IsOpen = false;
            };
            popup.Opened += (sender, e) => timer.Start();

            if (!PauseNotifications)
            {
                Open(popup);
            }
            else if (queueWhenPaused)
            {
                Queue.Enqueue(popup);
            }
        }

        private void Open(Popup popup)
        {
            CustomBalloon = popup;
            popup.IsOpen = true;
        }
    }

    public class RegistrationSuccessfulPopup : Border
    {
        public RegistrationSuccessfulPopup()
        {
            Background = Brushes.White;
            BorderBrush = Brushes.Gray;
            BorderThickness = new Thickness(1);
            Padding = new Thickness(12);
            Child = new TextBlock { Text = "Thank you: the program is registered." };
        }
    }
}
