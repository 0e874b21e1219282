using System.Globalization;

namespace ZalraLin.RenlaRia.Common.Utils.Extensions
{
    public static class StringExt
    {
        // The text with its first letter in upper case (in the given culture, or the current one).
        public static string Capitalize(this string text, CultureInfo culture = null) =>
            string.IsNullOrEmpty(text) ? text : char.ToUpper(text[0], culture ?? CultureInfo.CurrentCulture) + text.Substring(1);
    }
}
