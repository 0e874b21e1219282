/*
 * Base request holding the phone number, which is sent both as a query-string parameter and as a
 * JSON body field.
 */
using ZalraLin.RenlaRia.Common.Utils.Attributes;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos {
    public class BaseRequest {
        [QueryStringParameter("phoneNumber")]
        [JsonProperty(PropertyName = "phoneNumber")]
        public string PhoneNumber { get; set; }
    }
}
