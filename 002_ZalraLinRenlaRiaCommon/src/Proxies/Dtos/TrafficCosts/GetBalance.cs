/*
 * Balance call models. Request carries only the phone number. Response adds to EmptyResponse the
 * sim, the count of associated secondary lines, optional popup text and the balance list. Three
 * private flags bound from JSON are folded into DashboardWalletType, so callers read one enum
 * instead of the raw flags.
 */
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.TrafficCosts {

    public static class GetBalance {

        public enum DashboardWalletTypeEnum {
            STANDARD,
            MAIN_SIM,
            SECONDARY_SIM
        }

        public class Request : BaseRequest {
            public static Request Create(string phoneNumber) {
                return new Request { PhoneNumber = phoneNumber };
            }
        }

        public class Response : EmptyResponse {

            [JsonProperty(PropertyName = "sim")]
            public string Sim { get; set; }

            /// <summary>
            /// Private, yet still bound: Json.NET reads and writes non-public members marked with
            /// JsonProperty.
            /// </summary>
            [JsonProperty(PropertyName = "simPrincipale")]
            private bool SimPrincipale { get; set; }

            [JsonProperty(PropertyName = "simSecondaria")]
            private bool SimSecondaria { get; set; }

            [JsonProperty(PropertyName = "visualizzazioneStandard")]
            private bool VisualizzazioneStandard { get; set; }

            [JsonIgnore]
            public DashboardWalletTypeEnum DashboardWalletType {
                // Flags are checked in fixed priority: MAIN_SIM, then SECONDARY_SIM, then
                // STANDARD. If simPrincipale and simSecondaria are both true, the result is
                // MAIN_SIM. If all three are false, it falls back to STANDARD.
                get {
                    if (SimPrincipale)
                        return DashboardWalletTypeEnum.MAIN_SIM;

                    if (SimSecondaria)
                        return DashboardWalletTypeEnum.SECONDARY_SIM;

                    if (VisualizzazioneStandard)
                        return DashboardWalletTypeEnum.STANDARD;

                    return DashboardWalletTypeEnum.STANDARD;
                }
            }

            [JsonProperty(PropertyName = "simSecondarieAssociate")]
            public int SimSecondarieAssociate { get; set; }

            /// <summary>
            /// NullValueHandling.Ignore omits the key on serialization when the value is null and
            /// skips assignment when the incoming value is null.
            /// </summary>
            [JsonProperty(PropertyName = "popupFiglia", NullValueHandling = NullValueHandling.Ignore)]
            public string PopupFiglia { get; set; }

            [JsonProperty(PropertyName = "listCrediti")]
            public IEnumerable<BalanceElement> List { get; set; }
        }
    }
}
