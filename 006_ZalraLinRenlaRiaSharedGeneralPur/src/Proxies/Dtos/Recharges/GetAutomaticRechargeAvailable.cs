/*
 * Lists the automatic recharges configured for the user, read from "list". Each ResponseElement
 * holds a phone number, a card, a threshold, an amount and a nickname.
 */
using System.Collections.Generic;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Recharges
{
    public static class GetAutomaticRechargeAvailable
    {
        /// <summary>
        /// Has no Create factory; only BaseRequest members can be set, through an object
        /// initializer.
        /// </summary>
        public class Request:BaseRequest
        {

        }

        public class ResponseElement
        {
            [JsonProperty("phoneNumber")]
            public string PhoneNumber { get; set; }

            [JsonProperty("creditCard")]
            public CreditCardDto CreditCard { get; set; }

            [JsonProperty("soglia")]
            public string Threshold { get; set; }

            /// <summary>
            /// Here "taglio" is a full RechargeAmountDto object, while ActiveAutomaticRecharge and
            /// UpdateAutomaticRecharge send "taglio" as a plain string.
            /// </summary>
            [JsonProperty("taglio")]
            public RechargeAmountDto TopUpAmount { get; set; }

            [JsonProperty("nickname")]
            public string Nickname { get; set; }
        }

        public class Response:EmptyResponse
        {
            [JsonProperty("list")]
            public IEnumerable<ResponseElement> List { get; set; }
        }
    }
}
