using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using AbSettings;
using Converter4Video.Controls;
using Converter4Video.Handlers;
using Converter4Video.Utils;

namespace Converter4Video.ViewModel
{
    /// <summary>
    /// ViewModel for a VideoPanel: one added video. Its commands get the panel as parameter.
    /// </summary>
    class VideoPanelViewModel : ViewModelBase
    {
        /// <summary>
        /// The constructor reads the video's duration; it throws when ffmpeg can't read the file.
        /// </summary>
        public VideoPanelViewModel(VideoModel video)
        {
            Video = video;
            Duration = video.Duration;
        }

        public VideoModel Video { get; private set; }

        /// <summary>
        /// The duration, read once (each reading of VideoModel.Duration runs ffmpeg).
        /// </summary>
        public string Duration { get; private set; }

        #region Commands

        private ICommand _checkCommand;
        public ICommand CheckCommand
        {
            get
            {
                if (null == _checkCommand) _checkCommand = new RelayCommand(Check, CanChange);
                return _checkCommand;
            }
        }

        private ICommand _removeCommand;
        public ICommand RemoveCommand
        {
            get
            {
                if (null == _removeCommand) _removeCommand = new RelayCommand(Remove, CanChange);
                return _removeCommand;
            }
        }

        private ICommand _playCommand;
        public ICommand PlayCommand
        {
            get
            {
                if (null == _playCommand) _playCommand = new RelayCommand(Play, CanChange);
                return _playCommand;
            }
        }

        private ICommand _cancelCommand;
        public ICommand CancelCommand
        {
            get
            {
                if (null == _cancelCommand) _cancelCommand = new RelayCommand(Cancel, o => C.IsConverting);
                return _cancelCommand;
            }
        }

        private bool CanChange(object o)
        {
            return !C.IsConverting;
        }

        /// <summary>
        /// Makes this the checked video, the one that is converted; only its check image shows.
        /// </summary>
        public void Check(object o)
        {
            VideoPanel panel = (VideoPanel)o;
            foreach (VideoPanel view in C.AddedVideoViews)
            {
                view.CheckImage.Visibility = Visibility.Hidden;
            }
            panel.CheckImage.Visibility = Visibility.Visible;
            C.ActivVideoView = panel;
            C.CheckedVideo = Video.FullPath;
            MainView.Remove.Foreground = Brushes.Black;
        }

        public void Remove(object o)
        {
            VideoPanel panel = (VideoPanel)o;
            MainView.VideoPanelCont.Children.Remove(panel);
            C.AddedVideoViews.Remove(panel);
            C.AddedVideos.Remove(Video.Title);
            if (panel == C.ActivVideoView)
            {
                C.CheckedVideo = null;
                C.ActivVideoView = null;
                MainView.Remove.Foreground = Brushes.LightGray;
            }
            if (MainView.VideoPanelCont.Children.Count == 0)
            {
                ResetSettings(FormatView.FormatsCont, HardwareView.DevicesCont);
                MainView.RemoveAll.Foreground = Brushes.LightGray;
            }
        }

        /// <summary>
        /// Preview: converts the video to AVI, which the player can show, and plays it.
        /// </summary>
        public void Play(object o)
        {
            new Converter().ConvertToAvi(Video.FullPath, Video.Title);
        }

        /// <summary>
        /// Stops the running ffmpeg; the conversion's worker then reports the stop.
        /// </summary>
        public void Cancel(object o)
        {
            try
            {
                Converter.Ffmpeg.Kill();
            }
            catch (Exception ex)
            {
                G.log("conversion could not be stopped! " + ex);
            }
        }

        #endregion

        #region Format and device choice

        /// <summary>
        /// Drops the chosen format or device and quality; either grid may not exist yet.
        /// </summary>
        public static void ResetSettings(Grid formats, Grid devices)
        {
            foreach (System.Windows.Shapes.Rectangle tile in MainHandler.Tiles(formats, devices))
            {
                MainHandler.Unselect(tile);
            }
            C.SelectedFormat = null;
            C.SelectedQuality = null;
        }

        public static bool SomeFormatOrDeviceSelected(Grid formats, Grid devices)
        {
            return MainHandler.Tiles(formats, devices).Any(MainHandler.IsSelected);
        }

        #endregion
    }
}
