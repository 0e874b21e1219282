/*
 * Defines only a response with a descrizione text and a nullable semaforoRosso flag, which stays
 * null when the key is missing.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Recharges
{
    public class GetRechargeCardPrivacy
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
