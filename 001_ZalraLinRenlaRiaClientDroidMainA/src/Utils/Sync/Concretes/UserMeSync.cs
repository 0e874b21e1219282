/*
 * Sync step for the current user's info through UserInfoLogic. Unlike the card and recharge syncs,
 * it sets RefreshUi true and supplies its own completion intent action.
 */
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Sync.Concretes
{
    public class UserMeSync : BaseSyncData
    {
        public UserMeSync(BaseRenlaRiaActivity activity)
            : base(activity) { }

        public override string Name => "UserMeSync";

        protected override string IntentName => "renlaria.content.intent.COMPLETED_USER_ME_SYNC";

        protected override bool RefreshUi => true;

        protected override async Task<bool> SyncData()
        {
            return await UserInfoLogic.Instance.SyncLocalData();
        }
    }
}
