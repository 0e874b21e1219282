/*
 * Caches one HTTP response, keyed by a hash of its request. SetRequest computes HashRequest, which
 * the provider uses as its dictionary key. EvaluateAndSetResponse decides whether a response may
 * be stored and sets its expiry, and IsExpired compares that expiry with the current UTC time.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.Proxies.Dtos;
using ZalraLin.RenlaRia.Common.Utils.Cryptography;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Utils
{
    public class RenlaRiaServicesCache
    {
        private string hashRequest;
        public string HashRequest { get { return hashRequest; } }
        HttpResponseMessage response;
        public async Task<HttpResponseMessage> GetResponse() 
        {
            return await CommonUtils.CloneResponse(response);
        }
        DateTime timestamp;

        private DateTime CurrentTimestamp { get { return DateTime.UtcNow; } }

        public RenlaRiaServicesCache()
        {
        }

        public async Task SetRequest(HttpRequestMessage request)
        {
            // If reading the body or hashing fails, the error is swallowed and HashRequest keeps
            // its previous value, which is null on a new instance.
            try
            {
                string strRequest = String.Empty;
                if(request.Content != null)
                    strRequest = await request.Content.ReadAsStringAsync();
                
                // The key text is the method, absolute URI and body joined by "|", for example
                // "POST|<uri>|{...}", so requests that differ only in headers share a hash.
                var objHashFromReq = $"{request.Method.ToString()}" + "|" + $"{request.RequestUri.AbsoluteUri}" + "|" + $"{strRequest}";
                hashRequest = HashHelper.Sha256(objHashFromReq);
            }
            catch (Exception)
            {
            }
        }

        public async Task<bool> EvaluateAndSetResponse(HttpResponseMessage inputResponse)
        {
            var result = inputResponse.IsSuccessStatusCode && inputResponse.Content != null;
            if(result)
            {
                try 
                {
                    var resultObj = JsonConvert.DeserializeObject < BaseRenlaRiaResponse < EmptyResponse >> (await inputResponse.Content.ReadAsStringAsync());
                    // Caching requires both the body's success flag and a CacheTime; when
                    // CacheTime is missing, nothing is stored and the method returns false.
                    result = resultObj.IsSuccess && resultObj.CacheTime != null;
                    if(result)
                    {
                        // Expiry is CacheTime seconds from now in UTC, so a CacheTime of 300
                        // expires five minutes after this call.
                        timestamp = CurrentTimestamp.AddSeconds((double)resultObj.CacheTime);
                        response = await CommonUtils.CloneResponse(inputResponse);
                    }
                }
                catch (Exception)
                {
                    return false;
                }
            }
            return result;
        }

        public bool IsExpired()
        {
            // An instance that never accepted a response keeps the default minimum timestamp and
            // therefore reports itself as expired.
            return timestamp < CurrentTimestamp;
        }
    }
}
