/*
 * Sends a broadcast for the given intent along with a badge number.
 */
using Android.Content;
namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Interfaces
{
public interface IMessagingServices
{
void SendMessagingBroadcast(Intent intent,int badgeNumber);
}
}
