/*
 * Defines only a response with informativa text and a nullable semaforoRosso flag, the same shape
 * GetRechargeCardPrivacy reads.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration
{
    public class RegistrationGetEmailInfo
    {
        public class Response : IRenlaRiaResponse
        {
            [JsonProperty(PropertyName = "informativa")]
            public string Informativa { get; set; }

            [JsonProperty(PropertyName = "semaforoRosso")]
            public bool? InvalidData { get; set; }
        }
    }
}
