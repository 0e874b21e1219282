using System;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Injector;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Handlers;
using System.Net.Http;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;

namespace ZalraLin.RenlaRia.Shared.Common.BusinessLogic
{
    public class AnalyticsLogic
    {
        public IAnalyticsHandler AnalyticsHandler
        {
            get
            {
                return InterfacesResolver.Resolve<IAnalyticsHandler>();
            }
        }

        #region Log Analytics manager
        public void LogAnalyticsEvent(Action action)
        {
            try
            {
                action.Invoke();
            }
            catch (Exception)
            {
                //DO NOTHING --> Do not block anything if Analytics loggin task fails
            }
        }

        #endregion
    }
}
