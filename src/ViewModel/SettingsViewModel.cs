using System;
using System.Linq;
using System.Windows.Input;
using Converter4Video.Forms;
using System.Windows;
using Converter4Video.Utils;
using AbSettings;
using System.Windows.Forms;
using System.IO;

namespace Converter4Video.ViewModel
{
    /// <summary>
    /// ViewModel for SettingsWindow
    /// </summary>
    class SettingsViewModel : ViewModelBase
    {

        public SettingsViewModel()
        {
        }

        /// <summary>
        /// This field and the other two snapshot fields below copy their values from C when the
        /// view model is built. Edits stay local until ConfirmChanges, so closing with cancel
        /// leaves C untouched.
        /// </summary>
        private string _programDir = C.ProgramDefaultDirectory;
        /// <summary>
        /// Property for textbox control with processed files default directory
        /// </summary>
        public string ProgramDir
        {
            get { return _programDir;}
            set { _programDir = value; InvokePropertyChanged("ProgramDir");}
        }

        /// <summary>
        /// Property for getting automatic updates settings from Settings Keeper.
        /// </summary>
        public bool AutomaticUpdatesEnabled
        {
            get { return G.Sk.GetValue("AutomaticUpdatesEnabled", true); }
            set
            {
                G.Sk.SetEntry("AutomaticUpdatesEnabled", value);
                InvokePropertyChanged("AutomaticUpdatesEnabled");
            }
        }

        private bool _createThumbnails = C.CreateThumbnails;
        /// <summary>
        /// Property for getting create thumbnails setting value from Ultilities class
        /// </summary>
        public bool CreateThumbnails
        {
            get { return _createThumbnails; }
            set { _createThumbnails = value; InvokePropertyChanged("CreateThumbnails"); }
        }

        private bool _showWarning = C.ShowWarning;

        /// <summary>
        /// Property for getting show warning seting value from Utilities class
        /// </summary>
        public bool ShowWarning
        {
            get { return _showWarning; }
            set { _showWarning = value; InvokePropertyChanged("ShowWarning"); }
        }

        private ICommand _confirmOptionsChangesCommand;
        /// <summary>
        /// Command calling a method for confirming options changes
        /// </summary>
        public ICommand ConfirmOptionsChangesCommand
        {
            get
            {
                if (_confirmOptionsChangesCommand == null)
                {
                    _confirmOptionsChangesCommand = new RelayCommand(ConfirmChanges, CanConfirm);
                }

                return _confirmOptionsChangesCommand;
            }
        }

        /// <summary>
        /// Method for checking conditions for confirming changes.
        /// </summary>
        /// <param name="o">Object parameter for command</param>
        /// <returns>Returns bool value whether changes can be confirmed</returns>
        private bool CanConfirm(Object o)
        {
            return true;
        }

        /// <summary>
        /// Method for confirmin changes.
        /// Set a new value if directory exists.
        /// Set new values for settings from SettingsView[Create thumbnails, Show alert]
        /// Close the window passed as command parameter.
        /// </summary>
        /// <param name="o">Object parameter for command</param>
        public void ConfirmChanges(Object o)
        {
            Window window = o as Window;

            // A directory that does not exist is ignored without notice, and the previous
            // directory stays in effect. Only this directory is written to the settings keeper.
            // The two flags below are set in C alone.
            if (Directory.Exists(ProgramDir))
            {
                C.ProgramDefaultDirectory = ProgramDir;
                G.Sk.SetEntry("ProgramDefaultDirectory", ProgramDir);
            }
            
            C.CreateThumbnails = CreateThumbnails;
            C.ShowWarning = ShowWarning;
            if (window != null)
            {
                window.Close();
            }

        }

        private ICommand _cancelOptionsChangesCommand;
        /// <summary>
        /// Command calling method for canceling options changes.
        /// </summary>
        public ICommand CancelOptionsChangesCommand
        {
            get
            {
                if (_cancelOptionsChangesCommand == null)
                {
                    _cancelOptionsChangesCommand = new RelayCommand(CancelChanges, CanCancel);
                }

                return _cancelOptionsChangesCommand;
            }
        }

        /// <summary>
        /// Method for checking conditions for cancel changes.
        /// </summary>
        /// <param name="o">Object parameter for command</param>
        /// <returns>Returns a bool value whether the user can cancel changes or no</returns>
        private bool CanCancel(Object o)
        {
           return true;
        }

        /// <summary>
        /// Method for canceling changes in settings and for closing SettingsView window
        /// </summary>
        /// 
        /// <param name="o">Object parameter for command</param>
        public void CancelChanges(Object o)
        {
            Window window = o as Window;

            if (window != null)
            {
                window.Close();
            }
        }

        private ICommand _setProgramDirCommand;
        /// <summary>
        /// Command calling method for browsing directory into which user want 
        /// to put processed files. Command is enable all the time.
        /// </summary>
        public ICommand SetProgramDirCommand
        {
            get
            {
                if (_setProgramDirCommand == null)
                {
                    _setProgramDirCommand = new RelayCommand(ExploreDir);
                }

                return _setProgramDirCommand;
            }
        }
        /// <summary>
        /// Method for browisng and getting selected path dir.
        /// </summary>
        /// <param name="o">Object parameter for command</param>
        public void ExploreDir(Object o)
        {
            // SelectedPath is read before Dispose so the value survives disposal.
            var dir = new FolderBrowserDialog();
            DialogResult result = dir.ShowDialog();
            string selectedPath = dir.SelectedPath;
            dir.Dispose();

            // A cancelled dialog or an empty path leaves ProgramDir unchanged. The restart notice
            // appears right away, before the change is confirmed.
            if ( result == DialogResult.OK && !string.IsNullOrEmpty(selectedPath))
            {
                ProgramDir = selectedPath;

                System.Windows.Forms.MessageBox.Show(Converter4Video.Utils.Language.Instance.RestartApp, Converter4Video.Utils.Language.Instance.RestartAppHint);
            }

        }
    }
}
