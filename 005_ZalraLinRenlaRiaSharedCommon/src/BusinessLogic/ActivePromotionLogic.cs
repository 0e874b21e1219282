/*
 * Sends promotion deactivations and their log records to the remote service through one lazily
 * created instance. ExecPromotionDeactivation awaits the remote call before it logs analytics, so
 * a call that throws logs no analytics event. ExecLogPromotion turns the deactivation mode into
 * one of two log enum values.
 */
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Promotions;
using ZalraLin.RenlaRia.Common.Utils;
using System;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.BusinessLogic
{
    public class ActivePromotionLogic : BaseLogic<ActivePromotion>
    {
        /// <summary>
        /// Lazy&lt;T&gt; with a factory defaults to thread-safe creation, so concurrent first reads
        /// of Instance still build a single object.
        /// </summary>
        private static readonly Lazy<ActivePromotionLogic> instance = new Lazy<ActivePromotionLogic>(() => new ActivePromotionLogic());

        public static ActivePromotionLogic Instance { get { return instance.Value; } }


        /// <summary>
        /// Private, so Instance is the only way to get this logic.
        /// </summary>
        private ActivePromotionLogic()
        { }

        public async Task ExecPromotionDeactivation(string phoneNumber, string promotionId, string promotionName, string deactivationMode)
        {
            var request = PromotionDeactivation.Request.Create(phoneNumber, promotionId, deactivationMode);
            await RemoteDataService.ExecPromotionDeactivation(request);
            //Event Analytics
            LogAnalyticsEvent(() => AnalyticsHandler.LogPromotionDeactivation(promotionId, promotionName, deactivationMode));
        }

        public void ExecLogPromotion(string phoneNumber, string promotionId, string promotionName, string deactivationMode)
        {
            // The comparison is exact and case-sensitive: only "scheduled" picks
            // PREDISABILITAPROMO_SCHEDULATO, and any other text, such as "Scheduled", picks
            // PREDISABILITAPROMO_IMMEDIATO. A null mode throws NullReferenceException.
            RemoteDataService.ExecLogPromotion(phoneNumber, promotionId, deactivationMode.Equals("scheduled")
                ? LogPromotionEnum.PREDISABILITAPROMO_SCHEDULATO : LogPromotionEnum.PREDISABILITAPROMO_IMMEDIATO);
        }
    }
}
