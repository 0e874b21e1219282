/*
 * Starts at 1, so zero, the default value, matches no member.
 */
namespace ZalraLin.RenlaRia.Common.Enumerators
{
    public enum PhoneNumberStatusEnum
    {
        Registered = 1,
        Unregistered
    }
}
