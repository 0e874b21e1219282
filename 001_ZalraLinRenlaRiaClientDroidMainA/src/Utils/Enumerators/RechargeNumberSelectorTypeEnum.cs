/*
 * Tells whether a recharge number comes from own SIMs or manual entry.
 */
namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Enumerators
{
public enum RechargeNumberSelectorTypeEnum
{
FromMySim, Manual
}
}
