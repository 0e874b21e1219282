/*
 * Sync step for credit cards. Its SyncData awaits CreditCardLogic's local data sync and returns
 * its result, with RefreshUi false and the name "CreditCardsSync".
 */
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Sync.Concretes
{
    public class CreditCardsSync : BaseSyncData
    {
        public CreditCardsSync(BaseRenlaRiaActivity activity)
            : base(activity) { }

        public override string Name => "CreditCardsSync";

        protected override bool RefreshUi => false;

        protected override async Task<bool> SyncData()
        {
            return await CreditCardLogic.Instance.SyncLocalData();
        }
    }

}
