/*
 * Splits promotion detail descriptions into notes and other details.
 */
namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Enumerators
{
public enum PromotionDetailsDescriptionTypeEnum
{
Note, OtherDetails
}
}
