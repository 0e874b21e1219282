using ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces;
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Sqlite;
using ZalraLin.RenlaRia.Shared.Common.Models;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Enumerators;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Promotions;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;
using System;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Shared.Common.BusinessLogic
{
    public class ActivePromotionLogic : BaseLogic<ActivePromotion, IActivePromotionRepository, IRenlaRiaServices>
    {
        private static readonly Lazy<ActivePromotionLogic> instance = new Lazy<ActivePromotionLogic>(() => new ActivePromotionLogic());

        public static ActivePromotionLogic Instance { get { return instance.Value; } }


        private ActivePromotionLogic()
            : this(InterfacesResolver.Resolve<IRenlaRiaServices>(),
                   new ActivePromotionRepository())
        { }

        protected ActivePromotionLogic(
            IRenlaRiaServices remoteService,
            IActivePromotionRepository localService) : base(remoteService, localService)
        { }

        public async Task ExecPromotionDeactivation(string phoneNumber, string promotionId, string promotionName, string deactivationMode)
        {
            var request = PromotionDeactivation.Request.Create(phoneNumber, promotionId, deactivationMode);
            var response = await RemoteDataService.ExecPromotionDeactivation(request);
            //Event Analytics
            LogAnalyticsEvent(() => AnalyticsHandler.LogPromotionDeactivation(promotionId, promotionName, deactivationMode));
        }

        public void ExecLogPromotion(string phoneNumber, string promotionId, string promotionName, string deactivationMode)
        {
            RemoteDataService.ExecLogPromotion(phoneNumber, promotionId, deactivationMode.Equals("scheduled")
                ? LogPromotionEnum.Scheduled : LogPromotionEnum.Immediate);
        }
    }
}
