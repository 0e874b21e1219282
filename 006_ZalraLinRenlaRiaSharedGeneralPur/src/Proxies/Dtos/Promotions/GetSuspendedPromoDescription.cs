/*
 * Reads a suspended promotion's text from "descrizione" and a nullable InvalidData flag from
 * "semaforoRosso"; there is no Request type.
 */
using Newtonsoft.Json;


namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Promotions
{
    public class GetSuspendedPromoDescription
    {
        public class Response : IRenlaRiaResponse
        {
            [JsonProperty(PropertyName = "descrizione")]
            public string Description { get; set; }
 
            [JsonProperty(PropertyName = "semaforoRosso")]
            public bool? InvalidData { get; set; }
        }
    }
}
