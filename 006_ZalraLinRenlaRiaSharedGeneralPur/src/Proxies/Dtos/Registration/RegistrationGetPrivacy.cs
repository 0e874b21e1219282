/*
 * Response that adds a privacy URL, read from privacyUrl, to the EmptyResponse fields; no request
 * type is defined.
 */
using Newtonsoft.Json;
using System;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration
{
    public class RegistrationGetPrivacy
    {
        public class Response: EmptyResponse
        {
            [JsonProperty(PropertyName = "privacyUrl")]
            public String PrivacyURL { get; set; }
        }

    }
}
