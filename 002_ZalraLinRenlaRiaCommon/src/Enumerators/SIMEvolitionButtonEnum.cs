/*
 * Four button kinds valued 0 to 3 in declaration order.
 */
namespace ZalraLin.RenlaRia.Common.Enumerators
{
    public enum SIMEvolitionButtonEnum
    {
        FOUND_KIOSK_BIG,
        FOUND_KIOSK_SMALL,
        SEND_TO_HOME,
        SEND_TO_POST_OFFICE
    }
}
