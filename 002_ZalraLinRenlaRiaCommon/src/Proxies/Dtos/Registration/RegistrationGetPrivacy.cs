/*
 * Defines only a response, adding one privacyUrl string to EmptyResponse.
 */
using Newtonsoft.Json;


namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration
{
    public class RegistrationGetPrivacy
    {
        public class Response : EmptyResponse, IRenlaRiaResponse
        {
            [JsonProperty(PropertyName = "privacyUrl")]
            public string PrivacyURL { get; set; }

        }

    }
}
