using System.Threading.Tasks;
using Android.Content;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Sync
{
    // Loads one kind of the user's data, then tells the screens (the broadcast IntentName) that it is there.
    public abstract class BaseSyncData : ISyncData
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
            var result = await SyncData();
            if (result && RefreshUi)
                activity?.SendBroadcast(new Intent(IntentName));
            return result;
        }
    }
}
