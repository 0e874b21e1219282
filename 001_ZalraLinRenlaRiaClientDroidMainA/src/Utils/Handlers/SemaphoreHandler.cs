using Android.Content;
using ZalraLin.RenlaRia.Common.Handlers;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Handlers
{
    // Tells the screens that the data on the server are being refreshed (semaphore active) or are fresh again.
    public class SemaphoreHandler : ISemaphoreHandler
    {
        private readonly Context context;

        public SemaphoreHandler(Context context)
        {
            this.context = context;
        }

        public void NotifySemaphore(bool isActive)
        {
            context.SendBroadcast(new Intent(isActive ? Constants.INTENT_NOTIFY_SEMAPHORE_ACTIVE : Constants.INTENT_NOTIFY_SEMAPHORE_INACTIVE));
        }
    }
}
