using System;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Helpers
{
    // Offers the chat after the user has been idle on a section; each touch restarts the wait.
    public class ChatAlertTrigger : Dialogs.IDismissListener
    {
        private DateTime lastTouch = DateTime.Now;

        public void ResetTimer() => lastTouch = DateTime.Now;

        // A dialog stops the wait while it is open and restarts it when it closes.
        public void StopTimerEvent() => lastTouch = DateTime.MaxValue;

        public void DismissDialogEvent() => ResetTimer();
    }
}
