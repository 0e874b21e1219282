/*
 * Builds a request for recharge history over a date range and a response whose list key is read as
 * an array of TrafficCostsChannelSection.
 */
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using Newtonsoft.Json;
using System;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Recharges
{
    public static class GetRechargesHistory
    {

        public class Request: IntervalDateRequest
        {

            /// <summary>
            /// Servizio che espone la lista delle ricariche effettuate
            /// </summary>
            /// <param name="phoneNumber"></param>
            /// <param name="startDate"></param>
            /// <param name="endDate"></param>
            /// <returns></returns>
            public static Request Create(string phoneNumber, DateTime startDate, DateTime endDate)
            {
                // StartDate and EndDate come from IntervalDateRequest; their order is not checked,
                // so an end before the start is passed on as given.
                return new Request {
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
