/*
 * Tariff plan change call. Request adds the target plan id to the phone number; Response has only
 * the EmptyResponse fields.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.TariffPlans {
    public static class ChangeTariffPlans {

        public class Request : BaseRequest {

            [JsonProperty(PropertyName = "tariffPlanId")]
            public string TarifffPlanId { get; set; }
        }

        public class Response : EmptyResponse {
        }
    }
}
