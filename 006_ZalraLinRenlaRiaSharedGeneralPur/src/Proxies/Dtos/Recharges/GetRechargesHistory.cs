/*
 * Requests the recharge history of a phone number over a date interval inherited from
 * IntervalDateRequest. Response reads "list" into TrafficCostsChannelSection entries.
 */
using System;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils.Attributes;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Recharges
{
    public static class GetRechargesHistory
    {
        public class Request : IntervalDateRequest
        {
            /// <summary>
            /// Dates are stored as passed; nothing here checks that startDate comes before endDate
            /// or adjusts the time of day.
            /// </summary>
            public static Request Create(string phoneNumber, DateTime startDate, DateTime endDate)
            {
                return new Request
                {
                    PhoneNumber = phoneNumber,
                    EndDate = endDate,
                    StartDate = startDate
                };
            }
        }

        public class Response : EmptyResponse
        {
            [JsonProperty(PropertyName = "list")]
            public TrafficCostsChannelSection[] List { get; set; }
        }
    }
}
