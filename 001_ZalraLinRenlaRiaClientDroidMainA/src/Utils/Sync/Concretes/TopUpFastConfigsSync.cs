/*
 * Refreshes the fast top-up configurations through RechargeFastConfigLogic.SyncLocalData; because
 * RefreshUi is false, Execute sends no broadcast whatever the result.
 */
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Sync.Concretes
{
    public class TopUpFastConfigsSync : BaseSyncData
    {
        /// <summary>
        /// An activity that is not a BaseRenlaRiaActivity becomes null here.
        /// </summary>
        public TopUpFastConfigsSync(Android.App.Activity activity)
            : base(activity as BaseRenlaRiaActivity) { }

        public override string Name => "TopUpFastConfigsSync";

        protected override bool RefreshUi => false;

        protected override async Task<bool> SyncData()
        {
            return await RechargeFastConfigLogic.Instance.SyncLocalData();
        }
    }
}
