/*
 * Supplies an HttpClientHandler instance.
 */
using System.Net.Http;

namespace ZalraLin.RenlaRia.Common.Handlers
{
    public interface IHttpHandler
    {
        HttpClientHandler GetHttpHandler();
    }
}
