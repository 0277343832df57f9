using System.Text.RegularExpressions;

namespace Suitcase.Utils
{
    public static class LocalizationUtils
    {
        /// <summary>
        /// Label texts mark a mnemonic with "&amp;" and a literal ampersand as "&amp;&amp;". Returns the
        /// text as a dialog shows it, without those marks.
        /// </summary>
        public static string StripEscapeCharacters(string text)
        {
            return Regex.Replace(text, "&(&?)", "$1");
        }
    }
}
