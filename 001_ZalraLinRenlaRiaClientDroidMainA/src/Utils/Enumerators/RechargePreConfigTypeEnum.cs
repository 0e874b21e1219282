/*
 * Marks a recharge pre-configuration as none or automatic.
 */
namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Enumerators
{
public enum RechargePreConfigTypeEnum
{
    None, Automatic
}
}
