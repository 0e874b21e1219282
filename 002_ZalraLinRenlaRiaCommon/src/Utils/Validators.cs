/*
 * Validates address fields against whole-string patterns. Streets allow Latin letters, Latin-1
 * accented letters, digits, parentheses, commas, dots and spaces, while street numbers allow the
 * same set without accented letters, so "12/A" fails. An empty string fails both checks.
 */
using System.Text.RegularExpressions;

namespace ZalraLin.RenlaRia.Common.Utils
{
    public static class Validators
    {
        public static bool IsValidStreet(string street)
        {
            const string pattern = "^[a-zA-Z0-9À-ÖØ-öø-ÿ\\)\\(., ]+$";
            return Regex.Match(street, pattern, RegexOptions.IgnoreCase).Success;
        }

        public static bool IsValidStreetNumber(string streetNumber)
        {
            const string pattern = "^[a-zA-Z0-9\\)\\(., ]+$";
            return Regex.Match(streetNumber, pattern, RegexOptions.IgnoreCase).Success;
        }
    }
}
