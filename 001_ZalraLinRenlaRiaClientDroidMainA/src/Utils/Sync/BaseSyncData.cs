using System.Threading.Tasks;
using Android.Content;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Sync
{
    /// <summary>One set of the user's data fetched from the backend; when the screens show it, a broadcast tells them it changed.</summary>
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
            if (result && RefreshUi && IntentName != null)
                activity?.SendBroadcast(new Intent(IntentName));
            return result;
        }
    }
}
