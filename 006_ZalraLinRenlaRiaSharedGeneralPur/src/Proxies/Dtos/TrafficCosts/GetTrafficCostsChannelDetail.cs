/*
 * Request and response for channel-level traffic costs: the request adds a channel type to the
 * inherited phone number and date range, and the response returns an array of
 * TrafficCostsChannelSection.
 */
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils.Attributes;
using Newtonsoft.Json;
using System;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.TrafficCosts
{
    public static class GetTrafficCostsChannelDetail
    {
        public class Request : IntervalDateRequest
        {
            /// <summary>
            /// Carries a QueryStringParameter attribute, like the inherited dates, rather than a
            /// JsonProperty.
            /// </summary>
            [QueryStringParameter("channelType")]
            public string ChannelType { get; set; }

            public static Request Create(string phoneNumber, DateTime startDate, DateTime endDate, string channelType) => new Request
            {
                PhoneNumber = phoneNumber,
                EndDate = endDate,
                StartDate = startDate,
                ChannelType = channelType
            };
        }

        public class Response : EmptyResponse
        {
            [JsonProperty(PropertyName = "list")]
            public TrafficCostsChannelSection[] List { get; set; }
        }
    }
}
