/*
 * Carries the account-removal confirmation token as a query-string value and reads back a text
 * description from the response.
 */
using ZalraLin.RenlaRia.Common.Utils.Attributes;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.RemoveAccount
{
    
    public class RemoveAccountConfirmationDto
    {
        public class Request
        {
            /// <summary>
            /// Tagged for the query-string key token, not as a JSON body field.
            /// </summary>
            [QueryStringParameter("token")]
            public string token {get;set;}

            public static Request Create(string _token) => new Request
            {
                token = _token
            };
        }
        
        public class Response : EmptyResponse, IRenlaRiaResponse
        {
             /// <summary>
             /// The JSON key is body, so keep this mapping if the property is renamed.
             /// </summary>
             [JsonProperty(PropertyName = "body")]
            public string Description { get; set; }
        }
    }
}
