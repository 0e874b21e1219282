using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Promotions;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts
{
    // Base of the screens of a signed-in user.
    public abstract class BaseUserActivity : BaseRenlaRiaActivity
    {
        public async Task<IEnumerable<ActivePromotionDto>> GetActivePromotions()
        {
            var response = await RenlaRiaServices.GetActivePromotions(Common.Proxies.Dtos.Promotions.GetActivePromotions.Request.Create(UserSimLogic.Instance.SelectedSim?.PhoneNumber));
            return response.List ?? new ActivePromotionDto[0];
        }

        // Offers the add-ons of a channel for the active promotions that have that channel.
        public async Task AddPackagesByChannelType(string channelType)
        {
            var promotions = (await GetActivePromotions()).Where(p => p.Buttons != null && p.Buttons.ShowAddOns).ToArray();
            RunOnUiThread(() => PromotionAddOnsSelectionDialog.NewInstance(this, UserSimLogic.Instance.SelectedSim, promotions, null, channelType)
                .Show(SupportFragmentManager, PromotionAddOnsSelectionDialog.DialogTag));
        }
        // Whether the screen may show the backend's "data not valid" alert (payment and set-up screens opt out).
        protected virtual bool AllowSemaphoreAlert => true;
    }
}
