/*
 * Sends a cooperative id and an msisdn as an activation request and reads back whether activation
 * failed, along with the failure message.
 */
using ZalraLin.RenlaRia.Common.Utils.Attributes;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.GigaSpesa
{
    public static class GigaSpesaActivationDto
    {
        public class Request
        {
            /// <summary>
            /// These properties have no JsonProperty, so any JSON written from them uses the C#
            /// names idCooperativa and msisdn, and renaming a property changes that output.
            /// </summary>
            [QueryStringParameter("idCooperativa")]
            public string idCooperativa { get; set; }

            [QueryStringParameter("msisdn")]
            public string msisdn { get; set; }

            public static Request Create(string idCooperativa, string msisdn)
            {
                return new Request
                {
                    idCooperativa = idCooperativa,
                    msisdn = msisdn
                };
            }
        }

        public class Response : EmptyResponse, IRenlaRiaResponse
        {
            [JsonProperty("erroreAttivazione")]
            public bool IsActivationError { get; set; }

            [JsonProperty("messageErrorAttivazione")]
            public string ActivationErrorMessage { get; set; }
        }
    }
}
