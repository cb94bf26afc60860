using System;
using System.Linq;
using Converter4Video.Handlers;
using System.Windows.Input;
using Converter4Video.Forms;
using AbGui;
using AbSettings;
using System.Windows;

namespace Converter4Video.ViewModel
{
    /// <summary>
    /// ViewModel for QualityView
    /// </summary>
    class QualityViewModel : ViewModelBase
    {
        /// <summary>
        /// String, the format is for example: H264 or MPEG4
        /// </summary>
        public string Format{ get; set; }

        private ICommand _onConvertCommand;
        /// <summary>
        /// Command calling method for convertingvideo
        /// </summary>
        public ICommand OnConvertCommand
        {
            get 
            {
                if (_onConvertCommand == null)
                {
                    // Created once on first access and reused afterwards. CanConvert is
                    // re-evaluated by the command, not cached here.
                    _onConvertCommand = new RelayCommand(ConvertVideo, CanConvert);
                }

                return _onConvertCommand;
            } 
        }

        private ICommand _switchBackCommand;
        /// <summary>
        /// Command calling a method for switching to MainView
        /// </summary>
        public ICommand SwitchBackCommand
        {
            get 
            {
                if (_switchBackCommand == null)
                {
                    _switchBackCommand = new RelayCommand(SwitchBack);
                }

                return _switchBackCommand;
            }
        }

        /// <summary>
        /// The MainHandler object for matching conversion
        /// </summary>
        private MainHandler mainHandler = new MainHandler();

        /// <summary>
        /// The constructor
        /// </summary>
        /// <param name="format">A string with corresponding format</param>
        public QualityViewModel(string format)
        {
            Format = format;
        }

        /// <summary>
        /// Method for checking coonditions for converting.
        /// Converting is enable if SelectedQuality from Utils.C
        /// is not empty and Experts Settings are off. 
        /// </summary>
        /// <param name="o">Object parameter for Command</param>
        /// <returns>Returns bol value whenter user can convert video or no</returns>
        private bool CanConvert(object o)
        {
            // A quality made only of whitespace counts as not selected. Conversion stays disabled
            // while expert settings are on, whatever the quality.
            bool canConvert = !string.IsNullOrWhiteSpace(Utils.C.SelectedQuality) && !Utils.C.IsExpertsSettingsOn;
            return canConvert;
        }

        /// <summary>
        /// Method for starting video convertion with coressponding options.
        /// It calls a method OnConvertForFormat in class MainHandler with parameters
        /// Format and SelectedQuality from Ultilities class
        /// </summary>
        /// <param name="o">Object parameter for command</param>
        public void ConvertVideo(Object o)
        {
            // Uses the format given to the constructor together with the quality selected globally
            // at the moment of the click.
            mainHandler.OnConvertForFormat(Format, Utils.C.SelectedQuality);
        }
       

        /// <summary>
        /// Method for switching back to MainView.
        /// Selected quality option is reseted from Utils.C.
        /// It also calls a ResetSettings method from VideoPanelViewModel
        /// class when selected format or hardware/device is not null
        /// and resets settings for media with default.
        /// </summary>
        /// <param name="o">Object parameter fro command</param>
        public void SwitchBack(object o)
        {
            MainWindow.Switcher.ShowForm(MainWindow.mainView, FormSwitcher.MoveingTypes.Right);
            // Clearing the global quality makes CanConvert return false until a new quality is
            // selected.
            Utils.C.SelectedQuality = null;

            // Settings are reset only when a format or a device is selected. Otherwise the panel
            // is left as it is.
            if (VideoPanelViewModel.SomeFormatOrDeviceSelected(Controls.FormatView.FormatsCont, Controls.HardwareView.DevicesCont))
            {
                VideoPanelViewModel.ResetSettings(Controls.FormatView.FormatsCont, Controls.HardwareView.DevicesCont);
            }
        }

    }
}
