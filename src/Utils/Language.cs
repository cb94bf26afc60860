/*
 * Supplies each text the user sees in two languages, through a single instance that is created
 * when first asked for. Each text property passes a German and an English string to T. T asks
 * IsGerman on every read, so a change of G.Language shows in the next text fetched without a new
 * instance. IsGermanStatic serves callers that have no instance.
 */
using AbFlexTrans;
using AbSettings;

namespace Converter4Video.Utils
{
    /// <summary>
    /// The texts the program shows, in German when G.Language is German, else in English.
    /// </summary>
    public class Language
    {
        private static Language _instance;

        public static Language Instance
        {
            get
            {
                // Created on first use and kept for the program's life; a change of language needs
                // no new instance.
                if (_instance == null)
                {
                    _instance = new Language();
                }
                return _instance;
            }
        }

        public static bool IsGermanStatic()
        {
            return G.Language == LanguageInfo.German;
        }

        public bool IsGerman()
        {
            return IsGermanStatic();
        }

        /// <summary>
        /// German is chosen only when G.Language equals LanguageInfo.German; every other language
        /// falls back to English.
        /// </summary>
        private string T(string german, string english)
        {
            return IsGerman() ? german : english;
        }

        #region Texts

        /// <summary>
        /// Most texts come in pairs: a message and a matching Hint, which callers such as AddVideo
        /// use as the message box title.
        /// </summary>
        public string ChooseFile { get { return T("Bitte wählen Sie zuerst ein Video aus.", "Please check a video first."); } }
        public string ChooseFileHint { get { return T("Kein Video gewählt", "No video checked"); } }
        public string CloseWarning { get { return T("Programm schließen", "Close the program"); } }
        public string ConversionIsRunning { get { return T("Eine Konvertierung läuft noch. Wollen Sie sie abbrechen und das Programm schließen?", "A conversion is still running. Stop it and close the program?"); } }
        public string ConversionInterrupted { get { return T("Die Konvertierung wurde abgebrochen.", "The conversion was stopped."); } }
        public string ConversionInterruptedHint { get { return T("Konvertierung abgebrochen", "Conversion stopped"); } }
        public string NoConversionSuccess { get { return T("Die Konvertierung war nicht erfolgreich.", "The conversion did not succeed."); } }
        public string NoConversionSuccessHint { get { return T("Konvertierung fehlgeschlagen", "Conversion failed"); } }
        public string NoOutputFile { get { return T("Es wurde keine Ausgabedatei erstellt.", "No output file was made."); } }
        public string NoOutputFileHint { get { return T("Keine Ausgabedatei", "No output file"); } }
        public string OutputFileIsNull { get { return T("Die Ausgabedatei ist leer.", "The output file is empty."); } }
        public string OutputFileIsNullHint { get { return T("Leere Ausgabedatei", "Empty output file"); } }
        public string RestartApp { get { return T("Der neue Ordner gilt ab dem nächsten Start des Programms.", "The new folder is used from the next start of the program on."); } }
        public string RestartAppHint { get { return T("Neustart nötig", "Restart needed"); } }
        public string VersionExpiredHint { get { return T("Ihre Testzeit ist abgelaufen.", "Your trial has ended."); } }
        public string SettingsView_Title { get { return T("Einstellungen", "Settings"); } }
        public string Buy_YesTitle { get { return T("Ja, Vollversion kaufen", "Yes, buy the full version"); } }
        public string Buy_YesText { get { return T("Alle Funktionen ohne Zeitlimit.", "Every feature, with no time limit."); } }
        public string Buy_NoTitle { get { return T("Nein, danke", "No, thanks"); } }
        /// <summary>
        /// Ends in a colon and a space because AddVideo appends the file name directly.
        /// </summary>
        public string VideoNotReadable { get { return T("Diese Datei kann nicht gelesen werden: ", "This file can't be read: "); } }
        public string VideoNotReadableHint { get { return T("Kein Video", "Not a video"); } }
        public string NoLoginData { get { return T("Bitte geben Sie Ihr YouTube-Konto und Ihr Passwort ein.", "Please enter your YouTube account and password."); } }
        public string NoLoginDataHint { get { return T("Anmeldung fehlt", "Login missing"); } }
        /// <summary>
        /// The caller fills {0} through string.Format, so both language versions must keep the
        /// placeholder.
        /// </summary>
        public string UploadDone { get { return T("Das Video wurde hochgeladen: {0}", "The video was uploaded: {0}"); } }
        public string UploadHint { get { return T("YouTube", "YouTube"); } }
        public string UpdateTitle { get { return T("Aktualisierung", "Update"); } }
        /// <summary>
        /// App.CheckForUpdates fills {0} with the new version from the answer's first line and {1}
        /// with its second line, or with an empty string when there is none.
        /// </summary>
        public string UpdateAvailable { get { return T("Version {0} ist erschienen: {1}", "Version {0} is out: {1}"); } }
        public string NoUpdate { get { return T("Sie haben die neueste Version.", "You have the newest version."); } }
        /// <summary>
        /// No trailing space: App.CheckForUpdates adds one before the error message.
        /// </summary>
        public string UpdateCheckFailed { get { return T("Die Suche nach einer neuen Version ist fehlgeschlagen:", "The check for a new version failed:"); } }

        #endregion
    }
}
