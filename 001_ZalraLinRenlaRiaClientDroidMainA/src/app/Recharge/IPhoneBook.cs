namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge
{
/// <summary>
/// Interface implemented by an handler of a callback of PhoneBook activity
/// </summary>
public interface IPhoneBook
{
void CallbackFromPhonebook(string number);
}
}
