/*
 * Requests eSIM details by short link and receives a protocol, a server and an activation code,
 * all as strings.
 */
using ZalraLin.RenlaRia.Common.Utils.Attributes;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.eSim
{
    public class ESimDto
    {
        #region Request-Response

        public class Request : BaseRequest
        {
            /// <summary>
            /// The C# name is ShortLink, but both JSON and QueryStringParameter use shortLinkId, so
            /// the value goes out under that name.
            /// </summary>
            [QueryStringParameter("shortLinkId")]
            [JsonProperty("shortLinkId")]
            public string ShortLink { get; set; }

            public static Request Create(string shortLink)
            {
                return new Request
                {
                    ShortLink = shortLink
                };
            }
        }

        public class Response : EmptyResponse, IRenlaRiaResponse
        {
            [JsonProperty("protocollo")]
            public string Protocol { get; set; }

            [JsonProperty("server")]
            public string Server { get; set; }

            [JsonProperty("codAttivazione")]
            public string ActivationCode { get; set; }
        }

        #endregion
    }
}
