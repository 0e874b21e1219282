/*
 * Reads a line's wallet-sharing setup. Request sends only the phone number as a query-string
 * parameter. Response returns the promo description, link and id, the lines as
 * WalletSharingRowObject entries, and an optional popup with title, body and info URL. Each row
 * identifies a line by idRiga and flags it as principal or secondary; WalletSharingSimObject
 * copies these rows to build the confirmation request.
 */
using ZalraLin.RenlaRia.Common.Utils.Attributes;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.WalletSharing {
    public static class WalletSharingDetailDto {

        public class Request {
            /// <summary>
            /// The property keeps its lowercase name; the query key phoneNumber comes from the
            /// attribute.
            /// </summary>
            [QueryStringParameter("phoneNumber")]
            public string phonenumber { get; set; }

            public static Request Create(string phonenumber) {
                return new Request() {
                    phonenumber = phonenumber
                };
            }
        }

        public class Response : EmptyResponse, IRenlaRiaResponse {
            [JsonProperty(PropertyName = "descrizionePromo")]
            public string DescrizionePromo { get; set; }

            [JsonProperty(PropertyName = "linkDescrizione")]
            public string LinkDescrizione { get; set; }

            [JsonProperty(PropertyName = "promoId")]
            public string PromoId { get; set; }

            [JsonProperty(PropertyName = "listRow")]
            public WalletSharingRowObject[] ListRow { get; set; }

            [JsonProperty(PropertyName = "popupObj")]
            public PopupObject PopupObj { get; set; }
        }

        public class PopupObject {
            [JsonProperty(PropertyName = "title")]
            public string Title { get; set; }

            [JsonProperty(PropertyName = "body")]
            public string Body { get; set; }

            [JsonProperty(PropertyName = "urlInformativa")]
            public string UrlInformativa { get; set; }
        }

        public class WalletSharingRowObject {
            [JsonProperty(PropertyName = "idRiga")]
            public string IdRiga { get; set; }

            [JsonProperty(PropertyName = "phoneNumber")]
            public string PhoneNumber { get; set; }

            [JsonProperty(PropertyName = "nickname")]
            public string Nickname { get; set; }

            /// <summary>
            /// Both flags are plain bools read independently, so nothing here stops a row from
            /// having both or neither set.
            /// </summary>
            [JsonProperty(PropertyName = "isPrincipale")]
            public bool IsPrincipale { get; set; }

            [JsonProperty(PropertyName = "isSecondaria")]
            public bool IsSecondaria { get; set; }
        }
    }
}
