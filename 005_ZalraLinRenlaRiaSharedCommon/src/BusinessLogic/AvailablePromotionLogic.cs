/*
 * Activates promotions for a phone number and fetches a page of available promotions, both through
 * the remote service; activation logs two analytics events after the call succeeds. The class is a
 * lazily built singleton reached through Instance.
 */
using System;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Proxies.Dtos;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Promotions;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.Promotions.PromotionActivation;
using ZalraLin.RenlaRia.Common.Utils;

namespace ZalraLin.RenlaRia.Common.BusinessLogic
{
    public class AvailablePromotionLogic : BaseLogic<AvailablePromotion>
    {
        public static AvailablePromotionLogic Instance
        {
            get
            {
                return instance.Value;
            }
        }

        private AvailablePromotionLogic()
        {
        }

        /// <summary>
        /// Built once, on the first read of Instance.
        /// </summary>
        private static readonly Lazy<AvailablePromotionLogic> instance = new Lazy<AvailablePromotionLogic>(delegate
        {
            return new AvailablePromotionLogic();
        });

        /// <summary>
        /// Returns true whenever it completes; a failed remote call surfaces as an exception rather
        /// than false.
        /// </summary>
        public async Task<bool> ExecPromotionActivation(string phoneNumber, string promotionId, string promotionName)
        {
            var promotionActivation = Request.Create(phoneNumber, promotionId);

            await RemoteDataService.ExecPromotionActivation(promotionActivation);

            LogAnalyticsEvent(() =>
            {
                AnalyticsHandler.LogPromotionActivation(promotionId, promotionName);
            });

            LogAnalyticsEvent(() =>
            {
                AnalyticsHandler.AttPromoConferma(promotionId);
            });

            return true;
        }

        /// <summary>
        /// Passes the caller's request straight to the remote service and returns its response,
        /// logging no analytics.
        /// </summary>
        public async Task<GetAvailablePromotions.Response> GetAvailablePromotionsPage(GetAvailablePromotions.Request request)
        {
            return await RemoteDataService.GetAvailablePromotions(request);
        }
    }
}
