/*
 * Alert channels; None is zero and so the default value.
 */
namespace ZalraLin.RenlaRia.Common.Enumerators
{
    public enum AlertChannelTypeEnum
    {
        None,
        Email,
        Sms,
    }
}
