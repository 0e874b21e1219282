/*
 * Response of the store apps call: EmptyResponse plus StoreAppCategory entries under the list key.
 */
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Store {

    public static class GetApps {

        public class Response : EmptyResponse {

            [JsonProperty(PropertyName = "list")]
            public IEnumerable<StoreAppCategory> List { get; set; }
        }
    }
}
