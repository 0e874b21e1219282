/*
 * Fetches a url as JSON and reads it as the service's response envelope, returning the envelope's
 * data on success and throwing the service exception when it reports failure.
 */
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Proxies.Dtos;

namespace ZalraLin.RenlaRia.Proxy.Mock
{
    public static class HttpClientExtensions
    {
        /// <summary>
        /// GETs the url and unwraps the data of the service's envelope.
        /// </summary>
        public static async Task<T> GetAsync<T>(this HttpClient client, string url) where T : IRenlaRiaResponse
        {
            var envelope = JsonConvert.DeserializeObject<BaseRenlaRiaResponse<T>>(await client.GetStringAsync(url));
            // The whole failed envelope goes into the exception, so the caller gets the service's
            // answer and not only an error.
            if (!envelope.IsSuccess)
                throw new RenlaRiaServicesException<T>(envelope);
            return envelope.Data;
        }
    }
}
