/*
 * The request holds only the inherited phone number and is built through Create; the response
 * lists TariffPlanDto items under the list key.
 */
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Configs;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.TariffPlans
{
    public static class GetAvailableTariffPlans
    {
        public class Request: BaseRequest
        {
            /// <summary>
            /// Sets only PhoneNumber; a null number is accepted and passed through.
            /// </summary>
            public static Request Create(String phoneNumber)
            {
                return new Request
                {
                    PhoneNumber = phoneNumber
                };
            }
        }

        public class Response: EmptyResponse
        {
            [JsonProperty(PropertyName = "list")]
            public IEnumerable<TariffPlanDto> List { get; set; }
        }
    }
}
