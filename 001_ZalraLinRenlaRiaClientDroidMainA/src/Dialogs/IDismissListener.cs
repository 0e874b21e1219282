/*
 * Callbacks for a dialog being dismissed and a timer being stopped.
 */
namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs
{
public interface IDismissListener
{
void DismissDialogEvent();
void StopTimerEvent();
}
}
