/*
 * The request adds tariffPlanId to the inherited phone number; the response adds nothing to
 * EmptyResponse.
 */
using Newtonsoft.Json;
using System;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.TariffPlans
{
    public static class ChangeTariffPlans
    {
        public class Request: BaseRequest
        {
            [JsonProperty(PropertyName = "tariffPlanId")]
            public String TarifffPlanId { get; set; }
        }

        public class Response: EmptyResponse { }
    }
}
