/*
 * Detail button actions; RECHARGE is the only member.
 */
namespace ZalraLin.RenlaRia.Common.Enumerators
{
    public enum DetailButtonActionTypeEnum
    {
        RECHARGE,
    }
}
