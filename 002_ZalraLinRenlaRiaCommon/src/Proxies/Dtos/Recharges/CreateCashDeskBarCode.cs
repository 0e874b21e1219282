/*
 * Describes a request carrying a phone number and an amount, and a response whose barcode link
 * gets the app token appended each time it is read through UrlBarCode.
 */
using Newtonsoft.Json;
using ZalraLin.RenlaRia.Common.Utils;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Utils.Attributes;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Recharges
{
    public class CreateCashDeskBarCode
    {
        public class Request:BaseRequest
        {

            [JsonProperty(PropertyName = "amount")]
            public string Amount { get; set; }

            public static Request Create(string phoneNumber, string amount)
            {

                // Replace removes every space, then Trim drops other edge whitespace, so "333 12
                // 34" becomes "3331234"; a null phoneNumber throws here.
                return new Request
                {
                    PhoneNumber = phoneNumber.Replace(" ", string.Empty).Trim(),
                    Amount = amount
                };
            }


        }



        public class Response : EmptyResponse,IRenlaRiaResponse
        {
            [JsonProperty(PropertyName = "labelDescrizione")]
            public string LabelDescrizione { get; set; }

            [JsonProperty(PropertyName = "urlBarCode")]
            public string Url { get; set; }

            [JsonProperty(PropertyName = "labelScadenza")]
            public string LabelScadenza { get; set; }

            [JsonProperty(PropertyName = "labelNote")]
            public string LabelNote { get; set; }

            /// <summary>
            /// Resolves ICredentialsHandler on every read, so the token is taken at read time: Url
            /// "a?b=1" with token "t" gives "a?b=1&amp;token=t".
            /// </summary>
            public string UrlBarCode
            {
                get
                {
                    var app_token = InterfacesResolver.Resolve<ICredentialsHandler>().GetTokenApp();
                    return Url + "&token=" + app_token;
                }
            }

        }



    }



}
