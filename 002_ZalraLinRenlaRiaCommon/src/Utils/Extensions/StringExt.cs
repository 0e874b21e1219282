namespace ZalraLin.RenlaRia.Common.Utils.Extensions
{
    public static class StringExt
    {
        // The text with its first letter in upper case.
        public static string Capitalize(this string self)
            => string.IsNullOrEmpty(self) ? self : char.ToUpper(self[0]) + self.Substring(1);
    }
}
