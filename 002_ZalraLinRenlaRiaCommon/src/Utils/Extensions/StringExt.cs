using System.Globalization;

namespace ZalraLin.RenlaRia.Common.Utils.Extensions
{
    public static class StringExt
    {
        // The text with its first letter in upper case.
        public static string Capitalize(this string value) =>
            string.IsNullOrEmpty(value) ? value : char.ToUpper(value[0], CultureInfo.CurrentCulture) + value.Substring(1);
    }
}
