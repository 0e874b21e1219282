namespace ZalraLin.RenlaRia.Common.Utils.Extensions
{
    public static class StringExt
    {
        /// <summary>The text with its first letter in upper case ("01 gennaio 2025" stays, "marzo" becomes "Marzo").</summary>
        public static string Capitalize(this string text)
        {
            return string.IsNullOrEmpty(text) ? text : char.ToUpper(text[0]) + text.Substring(1);
        }
    }
}
