/*
 * Holds one cached HTTP response with a UTC expiry, keyed by a SHA-256 hash of the request's
 * method, absolute URI and body. SetRequest builds the key, and EvaluateAndSetResponse stores a
 * copy only when the service reply reports success and a cache time. GetResponse hands out a fresh
 * copy on each call, so the stored body is never consumed.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils.Cryptography;

using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils
{
    public class RenlaRiaServicesCache
    {
        private string hashRequest;
        private HttpResponseMessage response;

        /// <summary>
        /// Stays DateTime.MinValue until a response is stored, so IsExpired returns true for an
        /// empty entry.
        /// </summary>
        private DateTime timestamp;

        public string HashRequest
        {
            get
            {
                return hashRequest;
            }
        }

        /// <summary>
        /// Needs a prior EvaluateAndSetResponse that returned true; until then response is null.
        /// </summary>
        public async Task<HttpResponseMessage> GetResponse()
        {
            return await CommonUtils.CloneResponse(response);
        }

        private DateTime CurrentTimestamp
        {
            get
            {
                return DateTime.UtcNow;
            }
        }

        public RenlaRiaServicesCache()
        {

        }

        public async Task SetRequest(HttpRequestMessage request)
        {
            // Any failure is swallowed, leaving HashRequest as it was, which is null on a new
            // instance.
            try
            {
                // hash da assegnare alla chiave
                var content = string.Empty;
                if (request.Content != null)
                    content = await request.Content.ReadAsStringAsync();

                // For a GET without a body, the key text is "GET|" + absolute URI + "|".
                var clearText = request.Method.ToString() + "|" + request.RequestUri.AbsoluteUri + "|" + content;
                hashRequest = HashHelper.Sha256(clearText);
            }
            catch (Exception)
            {
                // non faccio nulla, mi illudo di inserire una response nella cache
            }
        }

        public async Task<bool> EvaluateAndSetResponse(HttpResponseMessage inputResponse)
        {
            var ret = inputResponse.IsSuccessStatusCode && inputResponse.Content != null;

            if (ret)
            {
                try
                {
                    var apiResponse = JsonConvert.DeserializeObject<BaseRenlaRiaResponse<EmptyResponse>>(await inputResponse.Content.ReadAsStringAsync());
                    // CacheTime is taken as seconds: 60 sets the expiry one minute after the
                    // current UTC time.
                    ret = apiResponse.IsSuccess && apiResponse.CacheTime.HasValue;

                    if (ret)
                    {
                        timestamp = CurrentTimestamp.AddSeconds(apiResponse.CacheTime.Value);
                        response = await CommonUtils.CloneResponse(inputResponse);
                    }
                }
                catch (Exception)
                {
                    return false;
                }
            }

            return ret;
        }

        public bool IsExpired()
        {
            return timestamp < CurrentTimestamp;
        }
    }
}
