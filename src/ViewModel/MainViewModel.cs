/*
 * Holds the main screen's commands for adding and removing videos, opening the settings, help and
 * upgrade windows, closing the application and moving to the next conversion step. The removal
 * commands keep the panel children, C.AddedVideoViews, C.AddedVideos and the current selection
 * consistent by changing them together and greying the remove buttons. Both removal commands are
 * disabled while C.IsConverting is set. Commands built from RelayCommand are created once and
 * cached, while each DelegateCommand property builds a new command on every read. Adding videos
 * and showing format or device choices go through a MainHandler instance held in a field.
 */
using System;
using System.Collections.Generic;
using AbSettings;
using System.Windows.Input;
using System.Windows.Media;
using Converter4Video.Utils;
using Converter4Video.Controls;
using System.Windows;
using System.Diagnostics;
using Converter4Video.Forms;
using Converter4Video.Handlers;

namespace Converter4Video.ViewModel
{
    class MainViewModel : ViewModelBase
    {
        #region Command for removing all inserted videos

        private ICommand _removeAllVideosCommand;
        public ICommand RemoveAllVideosCommand
        {
            get
            {
                if (null == _removeAllVideosCommand) _removeAllVideosCommand = new RelayCommand(RemoveAll, CanExecuteRemoveAll);
                return _removeAllVideosCommand;
            }
        }

        private bool CanExecuteRemoveAll(object o)
        {
            // Removal is blocked during a conversion, in addition to needing at least one video in
            // the panel.
            return MainView.VideoPanelCont.Children.Count != 0 && !C.IsConverting;
        }

        public void RemoveAll(object o)
        {
            // The panel, C.AddedVideoViews and C.AddedVideos are cleared together so that none
            // keeps an entry the others lack. Both remove buttons are greyed afterwards because
            // nothing is left to remove.
            MainView.VideoPanelCont.Children.Clear();
            C.AddedVideoViews.Clear();
            C.AddedVideos.Clear();
            C.CheckedVideo = null;
            C.ActivVideoView = null;
            VideoPanelViewModel.ResetSettings(FormatView.FormatsCont, HardwareView.DevicesCont);
            MainView.Remove.Foreground = Brushes.LightGray;
            MainView.RemoveAll.Foreground = Brushes.LightGray;
        } 
        #endregion

        #region Command for removing one inserted video

        private ICommand _removeVideoCommand;
        public ICommand RemoveVideoCommand
        {
            get
            {
                if (null == _removeVideoCommand) _removeVideoCommand = new RelayCommand(Remove, CanExecuteRemove);
                return _removeVideoCommand;
            }
        }

        private bool CanExecuteRemove(object o)
        {
            // An active video is also required, since Remove acts only on C.ActivVideoView.
            return MainView.VideoPanelCont.Children.Count != 0 && C.ActivVideoView != null && !C.IsConverting;
        }

        public void Remove(object o)
        {
            // All three removals use C.ActivVideoView, so they must run before it is set to null
            // below. C.AddedVideos is removed from by the view's Titel text rather than by the
            // view itself.
            MainView.VideoPanelCont.Children.Remove(C.ActivVideoView);
            C.AddedVideoViews.Remove(C.ActivVideoView);
            C.AddedVideos.Remove(C.ActivVideoView.Titel.Text);
            C.CheckedVideo = null;
            C.ActivVideoView = null;
            MainView.Remove.Foreground = Brushes.LightGray;
            // Format and device selections are reset, and Remove All greyed, only once the last
            // video is gone. Otherwise only the single Remove button is greyed.
            if (MainView.VideoPanelCont.Children.Count == 0)
            {
                VideoPanelViewModel.ResetSettings(FormatView.FormatsCont, HardwareView.DevicesCont);
                MainView.RemoveAll.Foreground = Brushes.LightGray;
            }
        }
        #endregion

        #region Command for adding videos

        public ICommand AddNewVideoCommand
        {
            get
            {
                // A new DelegateCommand is built on every read of this property, with no
                // CanExecute condition.
                return new AbGui.Commands.DelegateCommand(args => {

                    mainHandler.AddNewVideo();
                });
            }
        }

        #endregion

        #region Command for showing Settings

        public ICommand ShowSettingsCommand
        {
            get
            {
                return new AbGui.Commands.DelegateCommand(args =>
                {
                    // Create new window that open upon button click event
                    SettingsViewModel vm = new SettingsViewModel();

                    SettingsWindow setting = new SettingsWindow
                    {
                        DataContext = vm
                    };
                    setting.ShowDialog();
                });
            }
        }
        #endregion

        #region Command for showing Help via Manual

        public ICommand ShowHelpCommand
        {
            get
            {
                return new AbGui.Commands.DelegateCommand(args =>
                {
                    try
                    {
                        // Any exception from starting the manual is caught and ignored, so the
                        // command then has no visible effect.
                        Process.Start(C.Instance.ManualPath);
                    }

                    catch(Exception)
                    {
                        
                    }
                    
                });
            }
        }
        #endregion

        #region Command for showing Upgrade/Pro

        public ICommand UpgradeCommand
        {
            get                
            {
                return new AbGui.Commands.DelegateCommand(args =>
                {
                    ProWindow pro = new ProWindow();
                    pro.ShowDialog();                 
                });
            }
        }
        #endregion

        #region Command for closing application

        public ICommand CloseCommand
        {
            get
            {
                return new AbGui.Commands.DelegateCommand(args =>
                {
                    try
                    {
                        // While a conversion runs, the user must answer Yes before the main window
                        // closes and the application shuts down. Answering No leaves everything
                        // running.
                        if (C.IsConverting)
                        {
                            MessageBoxResult okToCloseForm = MessageBox.Show(Language.Instance.ConversionIsRunning,
                                                                             Language.Instance.CloseWarning,
                                                                             MessageBoxButton.YesNo, 
                                                                             MessageBoxImage.Question);
                            if (okToCloseForm == MessageBoxResult.Yes)
                            {
                                MainWindow.Handle.Close();
                                Application.Current.Shutdown();
                            }
                        }
                        else if (!C.IsConverting)
                        {
                            MainWindow.Handle.Close();
                            Application.Current.Shutdown();
                        }
                    }
                    catch(Exception)
                    {
                        // Any exception from the closing steps ends here. After the G.log call, it
                        // is replaced by a new InvalidOperationException that does not carry the
                        // original exception.
                        G.log("Fehler beim schließen des Fensters aufgetreten");
                        throw new InvalidOperationException("Closing window failed!");
                    }
                });
            }
        }
        #endregion

        #region Command for showing Formats

        public ICommand AppendFormatsCommand
        {
            get 
            { 
                return new AbGui.Commands.DelegateCommand(args =>
                {
                    mainHandler.AppendFormats();
                 });
            }
        }
        #endregion

        #region Command for showing Hardwares

        public ICommand AppendHardwaresCommand
        {
            get
            {
                return new AbGui.Commands.DelegateCommand(args =>
                {
                    mainHandler.AppendHardwares();
                });
            }
        }

        #endregion

        #region Command for next Conversion-step

        private ICommand _continueCommand;
        public ICommand ContinueCommand
        {
            get
            {
                if (null == _continueCommand) _continueCommand = new RelayCommand(Continue, CanContinue);
                return _continueCommand;
            }
        }

        private bool CanContinue(object o)
        {
            // Both a format and a checked video must be set, and an empty string counts as not
            // set.
            return string.IsNullOrEmpty(C.SelectedFormat) == false && string.IsNullOrEmpty(C.CheckedVideo) == false;
        }

        public void Continue(object o)
        {
            // C.IsShowingFormats selects the branch: formats go through the switch below, and
            // otherwise the hardware choices are shown with the same parameter.
            if(C.IsShowingFormats == true)
            {
                
                // The match is exact and case-sensitive. "Youtube" opens a modal registration
                // window, "Web" converts at once through a new Converter, and any other format,
                // such as "Mp4", shows its quality options.
                switch (C.SelectedFormat)
                {
                    case "Youtube":
                        YoutubeRegisterViewModel registerVM = new YoutubeRegisterViewModel();
                        YoutubeRegisterWindow register = new YoutubeRegisterWindow
                        {
                            DataContext = registerVM
                        };
                        register.ShowDialog();
                        break;
                    case "Web":
                        Converter convert = new Converter();
                        convert.OnConvertForWeb();
                        break;
                    default:
                        MainHandler.ShowQualitiesForFormat(o);
                        break;
                }
            }

            else if (C.IsShowingFormats == false)
            {
                MainHandler.ShowChoicesForHardware(o);      
            }
        }
        #endregion

        /// <summary>
        /// This instance is created with the view model and used by the add and append commands,
        /// while Continue calls MainHandler's static methods instead.
        /// </summary>
        private MainHandler mainHandler = new MainHandler();

    }
   

     
}
