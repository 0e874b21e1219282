/*
 * Call listing tariff plans for a line. Request.Create builds a request from a phone number alone,
 * and Response holds TariffPlanDto entries under the list key.
 */
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.TariffPlans {

    public static class GetAvailableTariffPlans {

        public class Request : BaseRequest {

            public static Request Create(string phoneNumber) {
                return new Request { PhoneNumber = phoneNumber };
            }
        }

        public class Response : EmptyResponse {

            [JsonProperty(PropertyName = "list")]
            public IEnumerable<TariffPlanDto> List { get; set; }
        }
    }
}
