/*
 * Reads the JVM system properties http.proxyHost and http.proxyPort on every call.
 */
using Android.Content;
using Java.Lang;
using ZalraLin.RenlaRia.Common.Handlers;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Handlers
{
    // The device's HTTP proxy settings.
    public class ProxyHandler : IProxyHandler
    {
        private readonly Context context;

        public ProxyHandler(Context context)
        {
            this.context = context;
        }

        public string GetHost() => JavaSystem.GetProperty("http.proxyHost");

        /// <summary>
        /// A missing or non-numeric port gives -1; for example "8080" gives 8080, but "" gives -1.
        /// </summary>
        public int GetPort() => int.TryParse(JavaSystem.GetProperty("http.proxyPort"), out var port) ? port : -1;

        /// <summary>
        /// True only with a non-empty host and a port above zero.
        /// </summary>
        public bool HasProxyConfig() => !string.IsNullOrEmpty(GetHost()) && GetPort() > 0;
    }
}
