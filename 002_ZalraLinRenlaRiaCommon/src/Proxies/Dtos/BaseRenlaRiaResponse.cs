/*
 * Generic envelope that Json.NET fills from a service reply. Status fields (type, return code,
 * numeric error code, message, cache time) sit beside a typed data payload, which must implement
 * IRenlaRiaResponse.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos {
    public class BaseRenlaRiaResponse<T> where T : IRenlaRiaResponse {
        [JsonProperty(PropertyName = "type")]
        public string TypeStr { get; set; }

        [JsonProperty(PropertyName = "returnCode")]
        public string ReturnCode { get; set; }

        [JsonProperty(PropertyName = "returnErrorCode")]
        public int? ReturnErrorCode { get; set; }

        [JsonProperty(PropertyName = "returnMessage")]
        public string ReturnMessage { get; set; }

        /// <summary>
        /// Exact, case-sensitive string equality against a resource constant, with no trimming, so
        /// a code that differs only in case or spacing counts as failure.
        /// </summary>
        [JsonIgnore]
        public bool IsSuccess => ReturnCode == global::ZalraLin.RenlaRia.Common.Properties.Resources.RENLARIA_SERVICES_SUCCESSFUL_CODE;

        [JsonProperty(PropertyName = "cacheTime")]
        public int? CacheTime { get; set; }

        [JsonProperty(PropertyName = "data")]
        public T Data { get; set; }
    }
}
