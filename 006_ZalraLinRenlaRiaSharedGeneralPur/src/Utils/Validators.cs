/*
 * Checks address fields with anchored patterns that allow only ASCII letters, digits, parentheses,
 * periods, commas and spaces, plus accented Latin-1 letters for streets. An empty string fails
 * both checks.
 */
using System.Text.RegularExpressions;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils
{
    public static class Validators
    {
        public static bool IsValidStreet(string street)
        {
            return Regex.Match(street, "^[a-zA-Z0-9À-ÖØ-öø-ÿ\\)\\(., ]+$", RegexOptions.Singleline).Success;
        }

        public static bool IsValidStreetNumber(string streetNumber)
        {
            return Regex.Match(streetNumber, "^[a-zA-Z0-9\\)\\(., ]+$", RegexOptions.Singleline).Success;
        }
    }
}
