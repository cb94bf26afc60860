/*
 * Exposes four conversion commands and a back command for the hardware screen. Each conversion
 * command is enabled only while C.SelectedQuality holds non-whitespace text. When run, it creates
 * a new Converter, passes it that quality and switches the main window back to its main view. The
 * back command switches views without converting, clears the quality, and resets the format and
 * device selections when VideoPanelViewModel reports one is selected.
 */
using System;
using AbSettings;
using System.Windows.Input;
using Converter4Video.Utils;

namespace Converter4Video.ViewModel
{
    class HardwaresViewModel
    {
        private ICommand _convertCommand;

        public ICommand ConvertCommand 
        {
            get
            {
                // The command is cached on first read, and all four conversion commands share
                // CanConvert.
                if (null == _convertCommand) _convertCommand = new RelayCommand(ConvertForHardware, CanConvert);
                return _convertCommand;
            }
        }

        private bool CanConvert(object o)
        {
            // IsNullOrWhiteSpace means a quality made only of spaces keeps the commands disabled.
            // This is stricter than the IsNullOrEmpty check in ExpertsConversionViewModel.
            return !string.IsNullOrWhiteSpace(C.SelectedQuality);
        }

        public void ConvertForHardware(object o)
        {
            Converter converter = new Converter();
            converter.OnDefaultHardwareConvert(C.SelectedQuality);
            // This is the only call here that uses ShowForm without a transition argument; the
            // others pass SlideLeft.
            Forms.MainWindow.Switcher.ShowForm(Forms.MainWindow.mainView);
        }


        private ICommand _dvdConvertCommand;

        public ICommand DvdConvertCommand
        {
            get
            {
                if (null == _dvdConvertCommand) _dvdConvertCommand = new RelayCommand(ConvertForDvd, CanConvert);
                return _dvdConvertCommand;
            }
        }

        public void ConvertForDvd(object o)
        {
            Converter converter = new Converter();
            converter.OnConvertDvd(C.SelectedQuality);
            Forms.MainWindow.Switcher.ShowForm(Forms.MainWindow.mainView, AbGui.FormSwitcher.MoveingTypes.SlideLeft);
        }

        private ICommand _blurayConvertCommand;

        public ICommand BlurayConvertCommand
        {
            get
            {
                if (null == _blurayConvertCommand) _blurayConvertCommand = new RelayCommand(ConvertForBluray, CanConvert);
                return _blurayConvertCommand;
            }
        }

        public void ConvertForBluray(object o)
        {
            Converter converter = new Converter();
            converter.OnConvertBluray(C.SelectedQuality);
            Forms.MainWindow.Switcher.ShowForm(Forms.MainWindow.mainView, AbGui.FormSwitcher.MoveingTypes.SlideLeft);
        }

        private ICommand _mp3ConvertCommand;

        public ICommand Mp3ConvertCommand
        {
            get
            {
                if (null == _mp3ConvertCommand) _mp3ConvertCommand = new RelayCommand(ConvertForMp3, CanConvert);
                return _mp3ConvertCommand;
            }
        }
        public void ConvertForMp3(object o)
        {
            Converter converter = new Converter();
            converter.ConvertForMp3(C.SelectedQuality);
            Forms.MainWindow.Switcher.ShowForm(Forms.MainWindow.mainView, AbGui.FormSwitcher.MoveingTypes.SlideLeft);
        }

        private ICommand _switchBackCommand;

        public ICommand SwitchBackCommand
        {
            get
            {
                if (null == _switchBackCommand) _switchBackCommand = new RelayCommand(SwitchBack);
                return _switchBackCommand;
            }
        }
        public void SwitchBack(object o)
        {
            Forms.MainWindow.Switcher.ShowForm(Forms.MainWindow.mainView, AbGui.FormSwitcher.MoveingTypes.SlideLeft);
            // Clearing the quality disables all four conversion commands until a new one is
            // chosen.
            C.SelectedQuality = null;
            // ResetSettings runs only when SomeFormatOrDeviceSelected returns true for the same
            // two containers.
            if (VideoPanelViewModel.SomeFormatOrDeviceSelected(Controls.FormatView.FormatsCont, Controls.HardwareView.DevicesCont))
            {
                VideoPanelViewModel.ResetSettings(Controls.FormatView.FormatsCont, Controls.HardwareView.DevicesCont);
            }
        }
    }

}
