/*
 * Turns exceptions from server calls into user alerts through a lazily created singleton that
 * resolves IAlertHandler once. ProcessServerExpection unwraps one level of InnerException and then
 * checks three cases in order. A 401 parsed from an ArgumentException message is dropped silently,
 * and a NoConnectionException shows an attention alert. A RenlaRiaServicesException<T> is routed
 * by its StatusCode to an upgrade request, a generic server error or an error that carries its
 * message. Anything that throws during these checks, including any non-generic exception type,
 * ends in a generic API error when showErrorMessage is set.
 */
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Proxies.Dtos;
using ZalraLin.RenlaRia.Common.Utils;
using System;
using System.Text.RegularExpressions;
using ZalraLin.RenlaRia.Common.Proxies;

namespace ZalraLin.RenlaRia.Common.Exceptions
{
    public class ExceptionProvider
    {
        const int ERROR_CODE_NOT_AUTHORIZED = 401;
        const int ERROR_CODE_UPGRADE_REQUIRED = 426;
        const int ERROR_CODE_SERVER_ERROR = 500;

        private IAlertHandler alertHandler;

        private ExceptionProvider()
        {
            // The singleton constructor runs only once, so IAlertHandler must be registered with
            // InterfacesResolver before Instance is first read.
            alertHandler = InterfacesResolver.Resolve<IAlertHandler>();
        }


        /// <summary>
        /// Lazy&lt;T&gt; in its default mode builds the instance once, even when several threads
        /// read Instance at the same time.
        /// </summary>
        private static readonly Lazy<ExceptionProvider> instance = new Lazy<ExceptionProvider>(() => { return new ExceptionProvider(); });

        public static ExceptionProvider Instance => instance.Value;

        #region Private Methods

        /// <summary>
        /// Matches only when the exact type is ArgumentException, not a subclass, and the message
        /// holds "STATUS: " with a code between triple underscores. Example: "STATUS: ___401___"
        /// matches "___401___", which strips to "401" and returns true. The greedy regex spans from
        /// the first ___ to the last; text that is not an int throws, and the caller's catch
        /// handles that.
        /// </summary>
        private bool Is401Response(Exception ex)
        {
            if (ex.GetType() == typeof(ArgumentException))
            {
                string message = ex.Message;
                if (message.Contains("STATUS: "))
                {
                    Regex regex = new Regex(@"(___).*(___)");
                    MatchCollection matchCollection = regex.Matches(message);
                    if (matchCollection.Count > 0)
                    {
                        var s = matchCollection[0].ToString();
                        var rs = s.Replace("___", "").Trim();
                        var i = int.Parse(rs);
                        if (i == ExceptionProvider.ERROR_CODE_NOT_AUTHORIZED)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Uses an exact-type check; the alert depends on showErrorMessage, but true is returned
        /// either way so the caller stops.
        /// </summary>
        private bool IsNoConnection(Exception ex, bool showErrorMessage)
        {
            if (ex.GetType() == typeof(NoConnectionException))
            {
                if (showErrorMessage)
                {
                    alertHandler.ShowApiAttention(ex.Message);

                }
                this.PrintException(ex);
                return true;
            }
            return false;
        }

        /// <summary>
        /// A 500 shows the handler's default error without the server text. Any other code, or no
        /// code, shows the exception message with the closer delegate.
        /// </summary>
        private void ShowErrorMessageFromRenlaRiaServicesException(bool showErrorMessage, Exception baseException, int? statusCode, AlertHandlerCloserDelegate closerDelegate)
        {
            if (showErrorMessage)
            {
                if (statusCode.HasValue && statusCode.Value == ERROR_CODE_SERVER_ERROR)
                {
                    alertHandler.ShowApiError();
                }
                else
                {
                    alertHandler.ShowApiError(baseException.Message, closerDelegate);
                }
            }
        }
        #endregion

        #region Public Methods

        public void ProcessServerExpection(Exception ex, AlertHandlerCloserDelegate closerDelegate = null, bool showErrorMessage = true)
        {
            // Wrapped server exceptions are classified by their inner exception.
            Exception exception = ex.InnerException != null ? ex.InnerException : ex;

            try
            {
                var type = exception.GetType();
                if (Is401Response(exception))
                {
                    return;
                }

                if (IsNoConnection(exception, showErrorMessage))
                {
                    return;
                }

                // GetGenericTypeDefinition throws for a non-generic type, so such exceptions
                // reaching this line land in the catch below.
                if (type.GetGenericTypeDefinition() == typeof(RenlaRiaServicesException<>))
                {
                    // Read by reflection because T is unknown here, so the property must keep the
                    // name StatusCode; a missing code unboxes to null.
                    var StatusCode = type.GetProperty("StatusCode")?.GetValue(exception);

                    // Upgrade is requested even when showErrorMessage is false.
                    if (((int?)StatusCode) == ERROR_CODE_UPGRADE_REQUIRED)
                    {
                        alertHandler.ShowUpgradeRequest(exception.Message);
                    }                 
                    else
                    {
                        ShowErrorMessageFromRenlaRiaServicesException(showErrorMessage, exception, (int?)StatusCode, closerDelegate);
                    }                   
                }
            }
            catch (Exception)
            {
                if (showErrorMessage)
                {
                    alertHandler.ShowApiError();
                }
            }
        }

        private void PrintException(Exception ex)
        {
            if (ex == null)
            {
                return;
            }
            PrintException(ex.InnerException);
        }

        #endregion
    }
}
