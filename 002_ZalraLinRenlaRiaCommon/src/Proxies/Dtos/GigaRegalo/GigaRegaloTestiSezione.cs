/*
 * Describes the texts for a section: a phone-number request, and a response with user-type flags,
 * form labels, pop-up content and an optional alert. TestiPopup inherits GenericPopUpDto.Response,
 * so its JSON carries titolo, descrizione, labelCheckBox and linkEsterni as well as titoloSezione.
 */
using ZalraLin.RenlaRia.Common.Proxies.Dtos.GenericPopUp;
using Newtonsoft.Json;


namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.GigaRegalo
{
    public static class GigaRegaloTestiSezione
    {
        public class Request : BaseRequest
        {
            public static Request Create(string phoneNumber)
            {
                return new Request
                {
                    PhoneNumber = phoneNumber
                };
            }
        }

        public class Response : EmptyResponse
        {
            [JsonProperty("userConsumer")]
            public bool IsuserConsumer { get; set; }

            [JsonProperty("userMicrobusiness")]
            public bool IsuserMicrobusiness { get; set; }

            [JsonProperty("testiForm")]
            public TestiForm TestiForm { get; set; }

            [JsonProperty("testiPopup")]
            public TestiPopup TestiPopup { get; set; }

            /// <summary>
            /// IsshowPopupAlert comes from showPopupAlert and stays false when that key is missing;
            /// the alert title and text beside it are read separately and are not tied to this
            /// flag.
            /// </summary>
            [JsonProperty("showPopupAlert")]
            public bool IsshowPopupAlert { get; set; }

            [JsonProperty("testoPopupAlert")]
            public string TestoPopupAlert { get; set; }

            [JsonProperty("titoloPopupAlert")]
            public string TitoloPopupAlert { get; set; }
        }

        public class TestiForm
        {
            [JsonProperty("labelCampoInput")]
            public string LabelCampoInput { get; set; }

            [JsonProperty("descrizione")]
            public string Descrizione { get; set; }

        }

        public class TestiPopup : ZalraLin.RenlaRia.Common.Proxies.Dtos.GenericPopUp.GenericPopUpDto.Response
        {
            [JsonProperty("titoloSezione")]
            public string TitoloSezione { get; set; }
        }
    }
}
