/*
 * Extends the generic popup response with a header title and a token, read from the JSON keys
 * titleHeader and token.
 */
using ZalraLin.RenlaRia.Common.Proxies.Dtos.GenericPopUp;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.RemoveAccount
{
    public class RemoveAccountPopupDto
    {
        public class Response : GenericPopUpDto.Response
        {
            [JsonProperty(PropertyName = "titleHeader")]
            public string titleHeader { get; set; }

            [JsonProperty(PropertyName = "token")]
            public string token { get; set; }
        }
    }
}
