/*
 * Describes a request with only the BaseRequest fields and a response whose list key holds entries
 * of phone number, nickname and CreditCardDto.
 */
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Recharges
{
    public static class GetFastRechargeAvailable
    {

        public class Request : BaseRequest
        {

        }

        public class Response : EmptyResponse
        {
            /// <summary>
            /// Left null when the list key is absent; an empty JSON array gives an empty sequence.
            /// </summary>
            [JsonProperty("list")] 
            public IEnumerable<ResponseElement> List { get; set; }
        }

        public class ResponseElement
        {
            [JsonProperty("phoneNumber")]
            public string PhoneNumber { get; set; }

            [JsonProperty("nickname")]
            public string Nickname { get; set; }

            [JsonProperty("creditCard")]
            public CreditCardDto CreditCard { get; set; }

        }

     

    }
}
