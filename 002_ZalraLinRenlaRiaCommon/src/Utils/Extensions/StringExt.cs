namespace ZalraLin.RenlaRia.Common.Utils.Extensions
{
    public static class StringExt
    {
        // The text with its first letter in upper case.
        public static string Capitalize(this string text) => string.IsNullOrEmpty(text) ? text : char.ToUpper(text[0]) + text.Substring(1);
    }
}
