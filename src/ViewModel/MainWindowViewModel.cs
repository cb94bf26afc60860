/*
 * Provides the main window's minimize and close commands. Each is created once on first read and
 * acts on MainWindow.Handle rather than on the command parameter.
 */
using AbSettings;
using System.Windows.Input;
using System.Windows;
using Converter4Video.Forms;

namespace Converter4Video.ViewModel
{
    class MainWindowViewModel : ViewModelBase
    {
        private ICommand _minimizeWindowCommand;

        public ICommand MinimizeWindowCommand
        {
            get
            {
                if (null == _minimizeWindowCommand) _minimizeWindowCommand = new RelayCommand(MinimizeWindow);
                return _minimizeWindowCommand;
            }
        }

        private ICommand _closeWindowCommand;

        public ICommand CloseWindowCommand
        {
            get
            {
                if (null == _closeWindowCommand) _closeWindowCommand = new RelayCommand(CloseWindow);
                return _closeWindowCommand;
            }
        }

        public void MinimizeWindow(object o)
        {
            MainWindow.Handle.WindowState = WindowState.Minimized;
        }

        public void CloseWindow(object o)
        {
            // Close runs before Shutdown. Unlike MainViewModel's close command, this one makes no
            // check for a running conversion.
            MainWindow.Handle.Close();
            Application.Current.Shutdown();
        }
    }
}
