// Stand-in for the maker's AbWpfRegistration library and the licence server behind it, which
// can't be had here. A registration can't be confirmed without that server, so this stand-in
// always refuses: nothing registers, and the program closes right after its start, as
// MainWindow.AppReady says. No argument, setting or date changes that.
using AbFlexTrans;
using AbSettings;

namespace AbWpfRegistration
{
    public static class AbWpfRegistration
    {
        /// <summary>
        /// Always false: the program was registered only just now, never.
        /// </summary>
        public static bool NewlyRegistered
        {
            get { return false; }
        }

        /// <summary>
        /// Always false: the licence server that would accept a registration is not there.
        /// </summary>
        public static bool ShowRegistrationDialogIfNecessary(LanguageInfo language, AbSettingsKeeper settings,
            string affiliate, string appName, bool showTrial, bool allowClose,
            object owner, object icon, object logo, object buyLink)
        {
            return false;
        }
    }
}
