/*
 * Names main fragment kinds: none, active add-ons, or add-on activation.
 */
namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Enumerators
{
public enum MainFragmentTypeEnum
{
None, ActiveAddons, AddonActivation
}
}
