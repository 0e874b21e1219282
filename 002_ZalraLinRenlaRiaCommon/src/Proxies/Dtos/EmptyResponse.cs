/*
 * Minimal response payload that many endpoint-specific Response classes derive from. It implements
 * IRenlaRiaResponse and maps the shared className, semaforoRosso and sim keys.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos {

    /// <summary>
    /// Base dto for each service response
    /// </summary>
    public class EmptyResponse : IRenlaRiaResponse {
        [JsonProperty(PropertyName = "className")]
        public string ClassName { get; set; }

        [JsonProperty(PropertyName = "semaforoRosso")]
        public bool? InvalidData { get; set; }

        /// <summary>
        /// Virtual, so derived responses can override how the sim value is exposed.
        /// </summary>
        [JsonProperty(PropertyName = "sim")]
        public virtual string PhoneNumber { get; set; }

        [JsonConstructor]
        public EmptyResponse() {
        }
    }
}
