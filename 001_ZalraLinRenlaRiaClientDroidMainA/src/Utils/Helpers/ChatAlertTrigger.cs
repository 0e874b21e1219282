using System;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Helpers
{
    // Offers the chat after the user has been idle on a section; each touch restarts the wait,
    // and an open dialog holds it until it is dismissed.
    public class ChatAlertTrigger : IDismissListener
    {
        private DateTime lastTouch = DateTime.Now;
        private bool stopped;

        public void ResetTimer() => lastTouch = DateTime.Now;

        public void StartTimer()
        {
            stopped = false;
            ResetTimer();
        }

        public void StopTimerEvent() => stopped = true;

        public void DismissDialogEvent() => StartTimer();
    }
}
