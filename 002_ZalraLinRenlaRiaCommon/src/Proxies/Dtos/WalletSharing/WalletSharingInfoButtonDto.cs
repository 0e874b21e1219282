/*
 * Decides which wallet-sharing button to show for a line. Response keeps the raw walletType string
 * in a private property bound from JSON and exposes it as WalletTypeEnum through Type. Two
 * GetWalletTypeEnum overloads translate between wire strings and enum values in both directions.
 * Request sends only the phone number as a query-string parameter, and Response may carry a link
 * button with text and URL.
 */
using ZalraLin.RenlaRia.Common.Utils.Attributes;
using Newtonsoft.Json;
using System;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.WalletSharing {
    public static class WalletSharingInfoButtonDto {
        /// <summary>
        /// Matching is exact and case-sensitive. Null or any unknown string, for example
        /// walletType_AttivaWallet, falls back to NO_SHOW_BUTTON.
        /// </summary>
        public static WalletTypeEnum GetWalletTypeEnum(string walletTypeString) {
            switch (walletTypeString) {
                case "walletType_attivaWallet":
                    return WalletTypeEnum.ATTIVA_WALLET;
                case "walletType_configuraWallet":
                    return WalletTypeEnum.CONFIGURA_WALLET;
                case "walletType_showOnlyInfoButton":
                    return WalletTypeEnum.SHOW_ONLY_INFO_BUTTON;
                case "walletType_noShowButton":
                    return WalletTypeEnum.NO_SHOW_BUTTON;
            }

            return WalletTypeEnum.NO_SHOW_BUTTON;
        }

        /// <summary>
        /// Reverse mapping. Null, or a value outside the four cases, yields
        /// walletType_noShowButton, so both directions share the same default.
        /// </summary>
        public static string GetWalletTypeEnum(WalletTypeEnum? walletTypeEnum) {
            if (walletTypeEnum != null) {
                switch ((WalletTypeEnum)walletTypeEnum) {
                    case WalletTypeEnum.ATTIVA_WALLET:
                        return "walletType_attivaWallet";
                    case WalletTypeEnum.CONFIGURA_WALLET:
                        return "walletType_configuraWallet";
                    case WalletTypeEnum.SHOW_ONLY_INFO_BUTTON:
                        return "walletType_showOnlyInfoButton";
                    case WalletTypeEnum.NO_SHOW_BUTTON:
                        return "walletType_noShowButton";
                }
            }

            return "walletType_noShowButton";
        }

        public class Request {
            [QueryStringParameter("phoneNumber")]
            public string phonenumber { get; set; }

            public static Request Create(string phonenumber) {
                return new Request() {
                    phonenumber = phonenumber
                };
            }
        }

        public class Response : EmptyResponse, IRenlaRiaResponse {

            [JsonProperty(PropertyName = "linkInformativo")]
            public ButtonLinkInformativoObject LinkInformativo { get; set; }

            /// <summary>
            /// Private but bound by Json.NET through JsonProperty; callers read it only through
            /// Type.
            /// </summary>
            [JsonProperty(PropertyName = "walletType")]
            private string WalletType { get; set; }

            /// <summary>
            /// Recomputed from the private string on every read and never serialized.
            /// </summary>
            [JsonIgnore]
            public WalletTypeEnum Type => WalletSharingInfoButtonDto.GetWalletTypeEnum(WalletType);

            public class ButtonLinkInformativoObject {
                [JsonProperty(PropertyName = "testoButton")]
                public string TestoButton { get; set; }

                [JsonProperty(PropertyName = "urlLink")]
                public string LinkInfo { get; set; }
            }
        }
    }
}
