/*
 * Receives a text message string through sendText.
 */
namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Receivers
{
public interface ISMSBroadcastReceiverListener
{
void sendText(string message);
}
}
