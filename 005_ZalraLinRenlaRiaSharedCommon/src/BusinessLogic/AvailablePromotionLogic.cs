using System;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces;
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Sqlite;
using ZalraLin.RenlaRia.Shared.Common.Models;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Promotions.PromotionActivation;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;

namespace ZalraLin.RenlaRia.Shared.Common.BusinessLogic
{
    public class AvailablePromotionLogic : BaseLogic<AvailablePromotion, IAvailablePromotionRepository, IRenlaRiaServices>
    {
        public static AvailablePromotionLogic Instance
        {
            get
            {
                return instance.Value;
            }
        }

        private AvailablePromotionLogic()
            : this(InterfacesResolver.Resolve<IRenlaRiaServices>(), new AvailablePromotionRepository())
        {
        }

        protected AvailablePromotionLogic(IRenlaRiaServices remoteService, IAvailablePromotionRepository localService)
            : base(remoteService, localService)
        {
        }

        private static readonly Lazy<AvailablePromotionLogic> instance = new Lazy<AvailablePromotionLogic>(delegate
        {
            return new AvailablePromotionLogic();
        });

        public async Task ExecPromotionActivation(string phoneNumber, string promotionId, string promotionName)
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
        }
    }
}
