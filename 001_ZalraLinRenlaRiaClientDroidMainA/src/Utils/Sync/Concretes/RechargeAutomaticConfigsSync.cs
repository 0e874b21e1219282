/*
 * Sync step for automatic recharge configurations. It awaits RechargeAutomaticConfigLogic's
 * SyncLocalDataAndUpdate and returns its result, with RefreshUi false and no IntentName override.
 */
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Sync.Concretes
{
    public class RechargeAutomaticConfigsSync : BaseSyncData
    {
        public RechargeAutomaticConfigsSync(BaseRenlaRiaActivity activity)
            : base(activity) { }

        public override string Name => "RechargeAutomaticConfigsSync";

        protected override bool RefreshUi => false;

        protected override async Task<bool> SyncData()
        {
            return await RechargeAutomaticConfigLogic
                .Instance
                .SyncLocalDataAndUpdate();
        }
    }
}
