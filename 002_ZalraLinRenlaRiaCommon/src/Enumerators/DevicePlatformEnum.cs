/*
 * Device platforms with lowercase member names; ios is zero and the default.
 */
namespace ZalraLin.RenlaRia.Common.Enumerators
{
    public enum DevicePlatformEnum
    {
        ios,
        android_gms,
        android_hms,
    }
}
