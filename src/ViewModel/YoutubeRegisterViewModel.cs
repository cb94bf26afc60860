using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows;
using System.Windows.Input;
using AbSettings;
using Converter4Video.Forms;
using Converter4Video.Utils;
using YouTube;

namespace Converter4Video.ViewModel
{
    /// <summary>
    /// ViewModel for YoutubeRegisterWindow: uploads the checked video to the user's YouTube account.
    /// The password, the tags and the private flag are read from the window's fields.
    /// </summary>
    class YoutubeRegisterViewModel : ViewModelBase
    {
        public YoutubeRegisterViewModel()
        {
            Username = G.Sk.GetEntry("Username");
        }

        private string _username;
        public string Username
        {
            get { return _username; }
            set { _username = value; InvokePropertyChanged("Username"); }
        }

        private ICommand _uploadCommand;
        public ICommand UploadCommand
        {
            get
            {
                // The command is made once, so every binding shares the same instance.
                if (null == _uploadCommand) _uploadCommand = new RelayCommand(Upload);
                return _uploadCommand;
            }
        }

        /// <summary>
        /// Refuses an empty account or password; keeps them (the password encrypted for this Windows
        /// user) when the user wants them saved, else forgets them; then uploads and says where the video went.
        /// </summary>
        public void Upload(object o)
        {
            // The password is read straight from the window's PasswordBox, because
            // PasswordBox.Password is not a dependency property and can't be bound.
            string password = YoutubeRegisterWindow.UserPassword.Password;
            // This check runs before anything is saved, so an empty field never overwrites a
            // stored login.
            if (string.IsNullOrEmpty(Username) || string.IsNullOrEmpty(password))
            {
                MessageBox.Show(Language.Instance.NoLoginData, Language.Instance.NoLoginDataHint);
                return;
            }

            if (C.MustSave)
            {
                G.Sk.SetEntry("Username", Username);
                // Only the same Windows user can unprotect this, and the bytes must be decoded
                // with Encoding.Unicode again. Base64 lets them sit in a text setting.
                G.Sk.SetEntry("Password", Convert.ToBase64String(ProtectedData.Protect(
                    Encoding.Unicode.GetBytes(password), null, DataProtectionScope.CurrentUser)));
            }
            else
            {
                // Declining to save also clears a login that was saved earlier.
                G.Sk.SetEntry("Username", (string)null);
                G.Sk.SetEntry("Password", (string)null);
            }

            // The login is already saved or cleared by now, even if the upload below fails.
            try
            {
                // The title is the file name without its extension, so "C:\v\holiday.mp4" gives
                // "holiday". IsChecked is a bool?, and a null there counts as public.
                string target = YouTubeUploader.Upload(Username, password, C.CheckedVideo,
                    Path.GetFileNameWithoutExtension(C.CheckedVideo), YoutubeRegisterWindow.UserTags.Text,
                    YoutubeRegisterWindow.IsPrivat.IsChecked == true);
                MessageBox.Show(string.Format(Language.Instance.UploadDone, target), Language.Instance.UploadHint);
                // The window closes only on success; after a failure it stays open so the user can
                // try again.
                YoutubeRegisterWindow.ActualWindow.Close();
            }
            catch (Exception ex)
            {
                G.log("upload failed! " + ex);
                MessageBox.Show(ex.Message, Language.Instance.UploadHint);
            }
        }
    }
}
