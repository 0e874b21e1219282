/*
 * An HttpClientHandler that accepts a server certificate only when the platform reports no SSL
 * policy errors, with the revocation list check turned off.
 */
using System.Net.Http;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp
{
    public class HttpClientHandlerCustomValidation : HttpClientHandler
    {
        public HttpClientHandlerCustomValidation()
        {
            ServerCertificateCustomValidationCallback = ValidateServerCertficate;
            CheckCertificateRevocationList = false;
        }


        /// <summary>
        /// Any reported error, such as a name mismatch or an untrusted chain, makes this return
        /// false and the request fails.
        /// </summary>
        private static bool ValidateServerCertficate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }
    }
}
