/*
 * Checks and normalizes phone numbers.
 */
using System;
using System.Text.RegularExpressions;

namespace ZalraLin.RenlaRia.Common.Utils
{
    public class ValidPhoneNumberHelper
    {
        private const int PHONE_NUMBER_MIN_LENGTH = 9;

        public static bool IsValidPhoneNumber(string phoneNumber)
        {
            // A number is valid when it parses as a long and has at least 9 characters: "12345678"
            // fails and "123456789" passes. Null fails without throwing because TryParse runs
            // before Length.
            if (!long.TryParse(phoneNumber, out long n) || phoneNumber.Length < PHONE_NUMBER_MIN_LENGTH)
            {
                return false;
            }
            return true;
        }

        public static string CleanPhoneBookNumber(string phoneNumber)
        {
            //Remove all white space characters
            phoneNumber = Regex.Replace(phoneNumber, @"\s+", "");

            //Delete all odd characters
            return Regex.Replace(phoneNumber, @"[^+?0-9_.]+", "", RegexOptions.ExplicitCapture);
        }

    }
}
