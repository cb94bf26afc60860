// Stand-in for the maker's AbFlexTrans library (translation files and their editor), which
// no registry serves. It holds only what Converter4Video uses: the two languages it speaks.
namespace AbFlexTrans
{
    public class LanguageInfo
    {
        public static readonly LanguageInfo German = new LanguageInfo("de", "Deutsch");
        public static readonly LanguageInfo English = new LanguageInfo("en", "English");

        private LanguageInfo(string code, string name)
        {
            Code = code;
            Name = name;
        }

        /// <summary>
        /// Two-letter ISO code of the language, for example "de".
        /// </summary>
        public string Code { get; private set; }

        /// <summary>
        /// Name of the language in that language, as the settings list shows it.
        /// </summary>
        public string Name { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
