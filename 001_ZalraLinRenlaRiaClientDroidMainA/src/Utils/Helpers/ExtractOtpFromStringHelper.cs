using System.Text.RegularExpressions;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Helpers
{
    public static class ExtractOtpFromStringHelper
    {
        // The code of a verification SMS: its first group of digits.
        public static string GetOtp(string message) => Regex.Match(message ?? "", @"\d{4,}").Value;
    }
}
