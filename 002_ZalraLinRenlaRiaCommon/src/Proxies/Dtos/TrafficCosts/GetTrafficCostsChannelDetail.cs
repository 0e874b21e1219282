/*
 * Per-channel traffic cost detail call. Request extends IntervalDateRequest with a channel type
 * sent as a query-string parameter, and Response holds TrafficCostsChannelSection entries under
 * list.
 */
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Common.Utils.Attributes;
using Newtonsoft.Json;
using System;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.TrafficCosts {

    public static class GetTrafficCostsChannelDetail {

        public class Request : IntervalDateRequest {

            [QueryStringParameter("channelType")]
            public string ChannelType { get; set; }

            /// <summary>
            /// Only assigns fields. It does not check that startDate precedes endDate or that
            /// channelType is set.
            /// </summary>
            public static Request Create(string phoneNumber, DateTime startDate, DateTime endDate, string channelType) {
                return new Request {
                    PhoneNumber = phoneNumber,
                    EndDate = endDate,
                    StartDate = startDate,
                    ChannelType = channelType
                };
            }
        }

        public class Response : EmptyResponse {

            [JsonProperty(PropertyName = "list")]
            public TrafficCostsChannelSection[] List { get; set; }
        }
    }
}
