/*
 * Wraps analytics calls so that a failure inside them never propagates to the caller, and exposes
 * the analytics handler, looked up through InterfacesResolver on each access.
 */
using System;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Handlers;
using System.Net.Http;
using ZalraLin.RenlaRia.Common.Utils;

namespace ZalraLin.RenlaRia.Common.BusinessLogic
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
        /// <summary>
        /// A null action also throws inside the try, so it is swallowed like any other failure.
        /// </summary>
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
