/*
 * Requests the user's credit cards with an empty request; cards are read from listaCarte into a
 * public field that is null when the key is absent.
 */
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Users
{

    public static class GetCreditCards
    {
        public class Request
        {
        }

        public class Response : EmptyResponse
        {
            [JsonProperty("listaCarte")]
            public IEnumerable<CreditCardDto> List;
        }
    }
}
