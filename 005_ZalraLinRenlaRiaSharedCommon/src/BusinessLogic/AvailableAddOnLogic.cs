/*
 * Activates an add-on for a phone number through the remote service and, after that call succeeds,
 * logs two analytics events; the class is a lazily built singleton.
 */
using System;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Proxies.Dtos;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.Promotions.AddOnActivation;
using ZalraLin.RenlaRia.Common.Utils;

namespace ZalraLin.RenlaRia.Common.BusinessLogic
{
    public class AvailableAddonLogic : BaseLogic<AvailableAddon>
    {
        public static AvailableAddonLogic Instance
        {
            get
            {
                return instance.Value;
            }
        }

        private AvailableAddonLogic()
        {
        }

        private static readonly Lazy<AvailableAddonLogic> instance = new Lazy<AvailableAddonLogic>(delegate
        {
            return new AvailableAddonLogic();
        });

        public async Task ExecAddonActivation(string phoneNumber, string addonId, string channelType)
        {
            // The request carries only the phone number and add-on id; channelType is used solely
            // for the analytics events below.
            var addonActivation = Request.Create(phoneNumber, addonId);

            await RemoteDataService.ExecAddOnActivation(addonActivation);

            // Both events run only after the awaited activation returns without throwing.
            LogAnalyticsEvent(() =>
            {
                AnalyticsHandler.LogAddonActivation(addonId, channelType);
            });

            LogAnalyticsEvent(() =>
            {
                AnalyticsHandler.AttAddOnFine(addonId);
            });
        }
    }
}
