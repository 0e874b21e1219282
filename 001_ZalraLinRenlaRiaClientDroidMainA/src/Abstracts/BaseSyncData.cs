using System.Threading.Tasks;
using Android.Content;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts
{
    // One kind of data the app copies from the backend into its local logic; the activity is told when it is done.
    public abstract class BaseSyncData : Utils.Sync.ISyncData
    {
        protected readonly BaseRenlaRiaActivity activity;

        protected BaseSyncData(BaseRenlaRiaActivity activity)
        {
            this.activity = activity;
        }

        public abstract string Name { get; }

        protected virtual string IntentName => null;

        protected abstract bool RefreshUi { get; }

        protected abstract Task<bool> SyncData();

        public async Task<bool> Execute()
        {
            var done = await SyncData();
            if (done && IntentName != null)
                activity.SendBroadcast(new Intent(IntentName));
            return done;
        }
    }
}
