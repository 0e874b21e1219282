/*
 * Base payload for most responses; implementing IRenlaRiaResponse lets it and its subclasses serve
 * as the data type of BaseRenlaRiaResponse.
 */
using Newtonsoft.Json;
using System;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos
{
    public class EmptyResponse: IRenlaRiaResponse
    {
        [JsonProperty(PropertyName = "className")]
        public String ClassName { get; set; }

        [JsonProperty(PropertyName = "semaforoRosso")]
        public bool? InvalidData { get; set; }

        [JsonProperty(PropertyName = "sim")]
        public virtual String PhoneNumber { get; set; }

        /// <summary>
        /// Marks the parameterless constructor as the one Json.NET uses when deserializing.
        /// </summary>
        [JsonConstructor]
        public EmptyResponse() { }
    }
}
