/*
 * Lists the pre-configuration modes: none, fast or automatic recharge.
 */
namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments
{
	public enum TopUpPreConfigType
	{
		None,
		Fast,
		Automatic
	}
}
