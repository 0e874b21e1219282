/*
 * Generic envelope for a service reply: status fields sit at the top level and the payload sits
 * under data. The payload type must implement IRenlaRiaResponse, so EmptyResponse and its
 * subclasses fit.
 */
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Properties;
using Newtonsoft.Json;
using System;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos
{
    public class BaseRenlaRiaResponse<T>
        where T : IRenlaRiaResponse
    {
        [JsonProperty(PropertyName = "type")]
        public String TypeStr { get; set; }

        [JsonProperty(PropertyName = "returnCode")]
        public String ReturnCode { get; set; }

        [JsonProperty(PropertyName = "returnErrorCode")]
        public int? ReturnErrorCode { get; set; }

        [JsonProperty(PropertyName = "returnMessage")]
        public String ReturnMessage { get; set; }

        /// <summary>
        /// Derived by ordinal, case-sensitive comparison of ReturnCode with a resource string;
        /// JsonIgnore keeps it out of serialized JSON.
        /// </summary>
        [JsonIgnore]
        public bool IsSuccess => ReturnCode == Resources.RENLARIA_SERVICES_SUCCESSFUL_CODE;

        [JsonProperty(PropertyName = "cacheTime")]
        public int? CacheTime { get; set; }

        [JsonProperty(PropertyName = "data")]
        public T Data { get; set; }

    }
}
