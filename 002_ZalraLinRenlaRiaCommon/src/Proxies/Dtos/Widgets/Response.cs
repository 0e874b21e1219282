/*
 * Models for the widget counters call. Request sends the phone number through BaseRequest.
 * UnsecureRequest instead passes an authentication token, a cache flag and the phone number, all
 * as query-string parameters. Response adds a nickname, a balance, counters and footer labels to
 * EmptyResponse.
 */
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Common.Utils.Attributes;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Widgets {

    public static class GetWidgetCounters {

        public class Request : BaseRequest {

            public static Request Create(string phoneNumber) {
                return new Request { PhoneNumber = phoneNumber };
            }
        }

        public class UnsecureRequest {
            [QueryStringParameter("tokenAuthentication")]
            public string Token { get; set; }
            [QueryStringParameter("cache")]
            public bool Cache { get; set; }
            [QueryStringParameter("phoneNumber")]
            public string PhoneNumber { get; set; }

            /// <summary>
            /// Always sets Cache to false; a caller that needs true must set the property after
            /// creation.
            /// </summary>
            public static UnsecureRequest Create(string token, string phoneNumber) {
                return new UnsecureRequest { Token = token, Cache = false, PhoneNumber = phoneNumber };
            }
        }

        public class Response : EmptyResponse {

            [JsonProperty("nickname")]
            public string Nickname { get; set; }

            [JsonProperty("balance")]
            public AmountInfoDto Balance { get; set; }

            [JsonProperty("counters")]
            public WidgetCounterDto[] Counters { get; set; }

            [JsonProperty("footerStatusLabel")]
            public string[] FooterStatusLabel { get; set; }
        }
    }
}
