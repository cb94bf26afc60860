// Stand-in for the maker's AbSettings library, which no registry serves. It holds only the
// members Converter4Video calls. The app's own values (name, version, buy links, manual and
// update addresses) come from the appSettings of the program's App.config; what the user
// changes is kept by AbSettingsKeeper in %AppData%\Obrotia\<AppName>\settings.txt, beside log.txt.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Globalization;
using System.IO;
using AbFlexTrans;

namespace AbSettings
{
    public static class G
    {
        private static AbSettingsKeeper _sk;
        private static AppSettings _s;

        /// <summary>
        /// The user's settings; the first time they are made, the moment of this first start
        /// is written into them as FirstInstallDateTime, and never again.
        /// </summary>
        public static AbSettingsKeeper Sk
        {
            get
            {
                if (_sk == null)
                {
                    _sk = new AbSettingsKeeper(Path.Combine(GetAppDataPath(), "settings.txt"));
                    if (_sk.GetEntry("FirstInstallDateTime") == null)
                    {
                        _sk.SetEntry("FirstInstallDateTime", DateTime.Now.ToString("o", CultureInfo.InvariantCulture));
                    }
                }
                return _sk;
            }
        }

        public static AppSettings S
        {
            get
            {
                if (_s == null)
                {
                    _s = new AppSettings(S_OtherSettings);
                }
                return _s;
            }
        }

        /// <summary>
        /// Every value of the shipped settings file by its key; null for a key it lacks.
        /// </summary>
        public static NameValueCollection S_OtherSettings
        {
            get { return ConfigurationManager.AppSettings; }
        }

        public static string Affiliate
        {
            get { return S_OtherSettings["Affiliate"]; }
        }

        public static DateTime FirstInstallDateTime
        {
            get
            {
                return DateTime.Parse(Sk.GetEntry("FirstInstallDateTime"), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            }
        }

        /// <summary>
        /// The language chosen in the settings; until one is chosen, German on a German system, else English.
        /// </summary>
        public static LanguageInfo Language
        {
            get
            {
                string code = Sk.GetValue("Language", CultureInfo.CurrentUICulture.TwoLetterISOLanguageName);
                return code == LanguageInfo.German.Code ? LanguageInfo.German : LanguageInfo.English;
            }
            set { Sk.SetEntry("Language", value.Code); }
        }

        public static List<LanguageInfo> GetLanguages()
        {
            return new List<LanguageInfo> { LanguageInfo.German, LanguageInfo.English };
        }

        public static string GetAppDirectory()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }

        /// <summary>
        /// Folder of the user's own language files, ending with a separator.
        /// </summary>
        public static string GetLocalAppDataLangPath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Obrotia", S.AppName) + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// Appends a line to log.txt; a log that can't be written is no reason to stop the program.
        /// </summary>
        public static void log(string text)
        {
            try
            {
                string folder = GetAppDataPath();
                Directory.CreateDirectory(folder);
                File.AppendAllText(Path.Combine(folder, "log.txt"), DateTime.Now.ToString("s", CultureInfo.InvariantCulture) + " " + text + Environment.NewLine);
            }
            catch (Exception)
            {
            }
        }

        private static string GetAppDataPath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Obrotia", S.AppName);
        }
    }
}
