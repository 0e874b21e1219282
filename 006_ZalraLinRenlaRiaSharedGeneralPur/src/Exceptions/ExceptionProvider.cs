/*
 * Turns service-call exceptions into user alerts through a lazily created singleton that resolves
 * its IAlertHandler once. ProcessServerExpection unwraps one inner exception, reads its status
 * code by reflection, and then shows the upgrade prompt, a generic error or an error that carries
 * the message.
 */
using System;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Handlers;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils.Extensions;
using System.Reflection;
using System.Net.Http;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Exceptions
{
    public class ExceptionProvider
    {
        private const int ERROR_CODE_UPGRADE_REQUIRED = 426;
        private const int ERROR_CODE_SERVER_ERROR = 500;

        /// <summary>
        /// Lazy&lt;T&gt; defaults to thread-safe creation, so the constructor and its handler
        /// resolution run once even when Instance is first read concurrently.
        /// </summary>
        private static readonly Lazy<ExceptionProvider> instance = new Lazy<ExceptionProvider> (
			() => {
                return new ExceptionProvider ();
			}
        );

        public static ExceptionProvider Instance { get { return instance.Value; } }

        private IAlertHandler alertHandler;

        private ExceptionProvider()
        {
            this.alertHandler = InterfacesResolver.Resolve<IAlertHandler>();
        }

        public void ProcessServerExpection (Exception ex, bool showErrorMessage = true)
        {
            // Only one level is unwrapped: for A wrapping B wrapping C, B is inspected.
            var e = ex.InnerException != null ? ex.InnerException : ex;

			try {
				Type objectType = e.GetType ();
			
				// A non-generic exception type makes GetGenericTypeDefinition throw, which lands
				// in the catch below; generic types other than RenlaRiaServicesException<> raise
				// no alert at all.
				if (objectType.GetGenericTypeDefinition() == typeof(RenlaRiaServicesException<>)) {
					var code = objectType.GetProperty ("StatusCode")?.GetValue (e) as int?;

					// The upgrade prompt appears for 426 even when showErrorMessage is false.
					if (code == ERROR_CODE_UPGRADE_REQUIRED) {
						alertHandler.ShowUpgradeRequest (e.Message);
					} else if (showErrorMessage) {
						if (code != null && code == ERROR_CODE_SERVER_ERROR) {
							alertHandler.ShowApiError ();
						} else {
							alertHandler.ShowApiError (e.Message);
						}
					}
				}
			} catch (Exception) {
				if (showErrorMessage) {
					alertHandler.ShowApiError ();
				}
			}
		}

        private void PrintException(Exception ex)
        {
            if (ex == null)
                return;
            PrintException(ex.InnerException);
        }
    }
}
