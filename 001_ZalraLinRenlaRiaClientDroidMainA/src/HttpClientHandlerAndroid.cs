/*
 * Implements IHttpHandler with a GetHttpHandler that returns null rather than a handler instance.
 */
using System.Net.Http;
using ZalraLin.RenlaRia.Common.Handlers;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp
{
    public class HttpClientHandlerAndroid : IHttpHandler
    {
        public HttpClientHandler GetHttpHandler()
        {
            return null;
        }
    }
}
