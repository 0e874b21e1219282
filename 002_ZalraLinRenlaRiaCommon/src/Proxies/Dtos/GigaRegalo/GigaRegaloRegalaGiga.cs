/*
 * Sends a donor and receiver number pair and reads back identity data, user-type flags and alert
 * pop-up texts. Each request property carries the same name for JSON and for QueryStringParameter,
 * so either encoding uses msisdnDonor and msisdnReceiver.
 */
using ZalraLin.RenlaRia.Common.Utils.Attributes;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.GigaRegalo
{
    public static class GigaRegaloRegalaGiga
    {
        public class Request
        {
            [JsonProperty("msisdnDonor")]
            [QueryStringParameter("msisdnDonor")]
            public string MsisdnDonor { get; set; }

            [JsonProperty("msisdnReceiver")]
            [QueryStringParameter("msisdnReceiver")]
            public string MsisdnReceiver { get; set; }

            /// <summary>
            /// Create fills both numbers in the given order, so swapping the arguments swaps donor
            /// and receiver.
            /// </summary>
            public static Request Create(string msisdnDonor, string msisdnReceiver)
            {
                return new Request
                {
                    MsisdnDonor = msisdnDonor,
                    MsisdnReceiver = msisdnReceiver
                };
            }
        }

        public class Response : EmptyResponse
        {
            [JsonProperty("cf")]
            public string Cf { get; set; }

            [JsonProperty("screenName")]
            public string ScreenName { get; set; }

            [JsonProperty("partitaIva")]
            public string PartitaIva { get; set; }

            /// <summary>
            /// Flags absent from the JSON stay false, so a reply that names neither type reads as
            /// neither consumer nor microbusiness.
            /// </summary>
            [JsonProperty("userConsumer")]
            public bool IsUserConsumer { get; set; }

            [JsonProperty("userMicrobusiness")]
            public bool IsUserMicrobusiness { get; set; }

            [JsonProperty("testoPopupAlert")]
            public string TestoPopupAlert { get; set; }

            [JsonProperty("titoloPopupAlert")]
            public string TitoloPopupAlert { get; set; }

        }
    }
}
