/*
 * Carries out what the user chose for a finished conversion's file, then closes the window. The
 * choice comes from the window's options.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using AbSettings;

namespace Converter4Video.ViewModel
{
    /// <summary>
    /// ViewModel for ConversionEndWindow: what to do with the converted file.
    /// </summary>
    class EndConversionViewModel : ViewModelBase
    {
        /// <param name="path">The converted file</param>
        public EndConversionViewModel(string path)
        {
            FilePath = path;
        }

        public string FilePath { get; private set; }

        public bool ShowFile { get; set; }

        public bool PlayFile { get; set; }

        public bool CopyFile { get; set; }

        public bool DoNothing { get; set; }

        private ICommand _confirmCommand;
        /// <summary>
        /// Does the checked choice and closes the window passed as parameter.
        /// </summary>
        public ICommand ConfirmCommand
        {
            get
            {
                if (null == _confirmCommand) _confirmCommand = new RelayCommand(Confirm);
                return _confirmCommand;
            }
        }

        public void Confirm(object o)
        {
            try
            {
                // Only the first true option is carried out, in the order show, play, copy; with
                // DoNothing or no option set, the window just closes.
                if (ShowFile)
                {
                    // Explorer opens the folder with the file selected; the quotes keep a path
                    // with spaces in one piece.
                    Process.Start("explorer.exe", "/select,\"" + FilePath + "\"");
                }
                else if (PlayFile)
                {
                    Process.Start(FilePath);
                }
                else if (CopyFile)
                {
                    FolderBrowserDialog dialog = new FolderBrowserDialog();
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        // Copies the file under its own name into the picked folder and overwrites
                        // a file of that name; cancelling the dialog copies nothing.
                        File.Copy(FilePath, Path.Combine(dialog.SelectedPath, Path.GetFileName(FilePath)), true);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure is logged and shown, and the window is still closed below; the
                // parameter must be a Window, or the cast throws.
                G.log("could not act on the converted file " + FilePath + "! " + ex);
                System.Windows.MessageBox.Show(ex.Message);
            }
            ((Window)o).Close();
        }
    }
}
