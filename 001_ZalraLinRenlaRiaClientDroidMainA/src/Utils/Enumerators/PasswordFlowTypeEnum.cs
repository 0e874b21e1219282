/*
 * Distinguishes the change-password flow from the create-password flow.
 */
namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Enumerators
{
public enum PasswordFlowTypeEnum
{
ChangePasswordFlow, CreatePasswordFlow
}
}
