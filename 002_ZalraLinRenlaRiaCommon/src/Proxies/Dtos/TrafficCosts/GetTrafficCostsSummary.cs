/*
 * Traffic cost summary call. Request is a phone number with a date interval. Response reuses
 * TrafficCostsSummary, adds the semaforoRosso flag as InvalidData and implements
 * IRenlaRiaResponse.
 */
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using Newtonsoft.Json;
using System;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.TrafficCosts {

    public static class GetTrafficCostsSummary {

        public class Request : IntervalDateRequest {

            public static Request Create(string phoneNumber, DateTime startDate, DateTime endDate) {
                return new Request {
                    PhoneNumber = phoneNumber,
                    EndDate = endDate,
                    StartDate = startDate
                };
            }
        }

        public class Response : TrafficCostsSummary, IRenlaRiaResponse {

            /// <summary>
            /// Nullable, so it stays null when the key is absent rather than reading false.
            /// </summary>
            [JsonProperty(PropertyName = "semaforoRosso")]
            public bool? InvalidData { get; set; }
        }
    }
}
