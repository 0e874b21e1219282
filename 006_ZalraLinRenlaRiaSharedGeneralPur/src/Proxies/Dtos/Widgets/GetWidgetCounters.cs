/*
 * Two request shapes for widget counters: Request carries the phone number through BaseRequest,
 * and UnsecureRequest carries a token, a cache flag and a phone number as query-string parameters.
 * The response holds a nickname, balance, counters and footer labels.
 */
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils.Attributes;
using Newtonsoft.Json;
using System;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Widgets
{
    public static class GetWidgetCounters
    {
        public class Request : BaseRequest
        {
            public static Request Create(String phoneNumber)
            {
                return new Request { PhoneNumber = phoneNumber };
            }
        }

        public class UnsecureRequest
        {
            /// <summary>
            /// The token is sent as the tokenAuthentication query-string parameter.
            /// </summary>
            [QueryStringParameter("tokenAuthentication")]
            public String Token { get; set; }

            [QueryStringParameter("cache")]
            public bool Cache { get; set; }

            [QueryStringParameter("phoneNumber")]
            public String PhoneNumber { get; set; }

            /// <summary>
            /// This factory always sets Cache to false; set it afterwards to send true.
            /// </summary>
            public static UnsecureRequest Create(String token, String phoneNumber)
            {
                return new UnsecureRequest { Token = token, Cache = false, PhoneNumber = phoneNumber };
            }
        }

        public class Response : EmptyResponse
        {
            [JsonProperty("nickname")]
            public String Nickname { get; set; }

            [JsonProperty("balance")]
            public AmountInfoDto Balance { get; set; }

            [JsonProperty("counters")]
            public WidgetCounterDto[] Counters { get; set; }

            /// <summary>
            /// Array of strings; null when footerStatusLabel is absent.
            /// </summary>
            [JsonProperty("footerStatusLabel")]
            public String[] FooterStatusLabel { get; set; }
        }

    }
}
