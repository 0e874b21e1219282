/*
 * Same member names and order as StatusAutomaticRechargeEnum, valued 0 to 7, yet a distinct type.
 */
namespace ZalraLin.RenlaRia.Common.Enumerators
{
    public enum StatusSingleRechargeEnum
    {
        ADDED_PAYPAL,
        ADDED_CARD,
        DELETE,
        SERVICE_ERROR,
        SERVICE_ACTIVE,
        SERVICE_DEACTIVE,
        SERVICE_FULL,
        SERVICE_EXCEPTION
    }
}
