/*
 * Explicit values 1 to 6; zero, the default, is no defined member.
 */
namespace ZalraLin.RenlaRia.Common.Enumerators
{
    public enum RechargeTypeEnum
    {
        Online = 1,
        Pin = 2,
        CashDesk = 3,
        Automatic = 4,
        CreditoCardSim = 5,
        Fast = 6
    }

}
