/*
 * Empty request paired with a response that adds a url, read from the url key, to the
 * EmptyResponse fields.
 */
using Newtonsoft.Json;
using System;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users
{
    public static class GetCreditCardRegistrationUrl
    {
        public class Request
        {
        }

        public class Response: EmptyResponse
        {
            [JsonProperty("url")]
            public String Url { get; set; }
        }
    }
}
