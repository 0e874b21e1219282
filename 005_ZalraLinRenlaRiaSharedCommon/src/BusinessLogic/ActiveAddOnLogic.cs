/*
 * Deactivates an add-on for a phone number through the remote service, then logs an analytics
 * event with the promotion id and channel; the class is a lazily built singleton.
 */
using System;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Proxies.Dtos;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.Promotions.AddOnDeactivation;
using ZalraLin.RenlaRia.Common.Utils;

namespace ZalraLin.RenlaRia.Common.BusinessLogic
{
    public class ActiveAddonLogic : BaseLogic<ActiveAddon>
    {
        public static ActiveAddonLogic Instance
        {
            get
            {
                return instance.Value;
            }
        }

        private ActiveAddonLogic()
        {
        }

        /// <summary>
        /// Lazy builds the only instance once, on first read of Instance, even across threads.
        /// </summary>
        private static readonly Lazy<ActiveAddonLogic> instance = new Lazy<ActiveAddonLogic>(delegate
        {
            return new ActiveAddonLogic();
        });

        public async Task ExecAddonDeactivation(string phoneNumber, string promotionId, string channelType)
        {
            var addonDeactivation = Request.Create(promotionId, channelType, phoneNumber);

            await RemoteDataService.ExecAddOnDeactivation(addonDeactivation);

            // Reached only if the awaited call did not throw, so a failed deactivation logs
            // nothing here.
            LogAnalyticsEvent(() =>
            {
                AnalyticsHandler.LogAddonDeactivation(promotionId, channelType);
            });
        }
    }
}
