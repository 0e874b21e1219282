/*
 * Confirms a wallet-sharing configuration. Request posts the main line and a list of per-line
 * entries; Response is a plain EmptyResponse. WalletSharingSimObject is built from a
 * WalletSharingDetailDto row, so rows from the detail call feed this request. Only idRiga and
 * simSecondaria are serialized; the principal flag, phone number and nickname stay local.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.WalletSharing {
    public static class WalletSharingConfermaConfigurazioneDto {

        public class Request {
            [JsonProperty("simPrincipale")]
            public string simPrincipale { get; set; }

            [JsonProperty("listaSim")]
            public WalletSharingSimObject[] listaSim { get; set; }

            public static Request Create(string simPrincipale, WalletSharingSimObject[] listaSim) {
                return new Request() {
                    simPrincipale = simPrincipale,
                    listaSim = listaSim
                };
            }
        }

        public class Response : EmptyResponse, IRenlaRiaResponse {
        }
    }

    public class WalletSharingSimObject {
        [JsonProperty(PropertyName = "simSecondaria")]
        public bool IsSecondaryChecked { get; set; }

        [JsonProperty(PropertyName = "idRiga")]
        public string IdRiga { get; set; }

        /// <summary>
        /// These three JsonIgnore properties are kept for local use only and are left out of the
        /// posted body.
        /// </summary>
        [JsonIgnore]
        public bool IsPrincipale { get; set; }

        [JsonIgnore]
        public string PhoneNumber { get; set; }

        [JsonIgnore]
        public string Nickname { get; set; }

        /// <summary>
        /// Copies each field from a detail row. IsSecondaria becomes IsSecondaryChecked, the flag
        /// that is sent. A null row throws NullReferenceException.
        /// </summary>
        public WalletSharingSimObject(WalletSharingDetailDto.WalletSharingRowObject walletSharingRowObject) {
            this.IdRiga = walletSharingRowObject.IdRiga;
            this.IsSecondaryChecked = walletSharingRowObject.IsSecondaria;
            this.IsPrincipale = walletSharingRowObject.IsPrincipale;
            this.PhoneNumber = walletSharingRowObject.PhoneNumber;
            this.Nickname = walletSharingRowObject.Nickname;
        }
    }
}
