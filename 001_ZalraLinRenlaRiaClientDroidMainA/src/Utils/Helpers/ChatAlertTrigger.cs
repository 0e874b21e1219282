using System;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Helpers
{
    // Offers the chat after the user has been idle on a section; each touch restarts the wait.
    public class ChatAlertTrigger
    {
        private DateTime lastTouch = DateTime.Now;

        public void ResetTimer() => lastTouch = DateTime.Now;
    }
}
