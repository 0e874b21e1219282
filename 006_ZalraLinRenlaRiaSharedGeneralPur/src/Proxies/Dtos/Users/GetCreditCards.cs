/*
 * Empty request; the response reads cards from the JSON field listaCarte into a public field
 * rather than a property.
 */
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users
{
    public static class GetCreditCards
    {
        public class Request { }

        public class Response : EmptyResponse
        {
            [JsonProperty("listaCarte")]
            public IEnumerable<CreditCardDto> List;
        }
    }
}
