/*
 * Accepts a phone number only when the whole string parses as a long and is 9 to 11 characters
 * long.
 */
namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils
{
    public class ValidPhoneNumberHelper
    {
        public static bool IsValidPhoneNumber(string phoneNumber)
        {
            long phoneNumberLong;
            if (long.TryParse(phoneNumber, out phoneNumberLong))
            {
                // The length includes any sign or spaces that TryParse allowed.
                var count = phoneNumber.Length;
                return count >= 9 && count <= 11;
            }
            return false;
        }
    }
}
