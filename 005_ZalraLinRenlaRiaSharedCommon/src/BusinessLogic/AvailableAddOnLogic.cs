using System;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces;
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Sqlite;
using ZalraLin.RenlaRia.Shared.Common.Models;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Promotions.AddOnActivation;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;

namespace ZalraLin.RenlaRia.Shared.Common.BusinessLogic
{
    public class AvailableAddonLogic : BaseLogic<AvailableAddon, IAvailableAddonRepository, IRenlaRiaServices>
    {
        public static AvailableAddonLogic Instance
        {
            get
            {
                return instance.Value;
            }
        }

        private AvailableAddonLogic()
            : this(InterfacesResolver.Resolve<IRenlaRiaServices>(), new AvailableAddonRepository())
        {
        }

        protected AvailableAddonLogic(IRenlaRiaServices remoteService, IAvailableAddonRepository localService)
            : base(remoteService, localService)
        {
        }

        private static readonly Lazy<AvailableAddonLogic> instance = new Lazy<AvailableAddonLogic>(delegate
        {
            return new AvailableAddonLogic();
        });

        public async Task ExecAddonActivation(string phoneNumber, string addonId, string channelType)
        {
            var addonActivation = Request.Create(phoneNumber, addonId);

            await RemoteDataService.ExecAddOnActivation(addonActivation);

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
