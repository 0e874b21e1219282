using System;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces;
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Sqlite;
using ZalraLin.RenlaRia.Shared.Common.Models;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Promotions.AddOnDeactivation;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;

namespace ZalraLin.RenlaRia.Shared.Common.BusinessLogic
{
    public class ActiveAddonLogic : BaseLogic<ActiveAddon, IActiveAddonRepository, IRenlaRiaServices>
    {
        public static ActiveAddonLogic Instance
        {
            get
            {
                return instance.Value;
            }
        }

        private ActiveAddonLogic()
            : this(InterfacesResolver.Resolve<IRenlaRiaServices>(), new ActiveAddonRepository())
        {
        }

        protected ActiveAddonLogic(IRenlaRiaServices remoteService, IActiveAddonRepository localService)
            : base(remoteService, localService)
        {
        }

        private static readonly Lazy<ActiveAddonLogic> instance = new Lazy<ActiveAddonLogic>(delegate
        {
            return new ActiveAddonLogic();
        });

        public async Task ExecAddonDeactivation(string phoneNumber, string promotionId, string channelType)
        {
            var addonDeactivation = Request.Create(promotionId, channelType, phoneNumber);

            await RemoteDataService.ExecAddOnDeactivation(addonDeactivation);

            LogAnalyticsEvent(() =>
            {
                AnalyticsHandler.LogAddonDeactivation(promotionId, channelType);
            });
        }
    }
}
