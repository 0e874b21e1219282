/*
 * Requests the cooperatives for a phone number and receives an array of them, each a name and id,
 * plus a description text.
 */
using ZalraLin.RenlaRia.Common.Utils.Attributes;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.GigaSpesa
{
    public static class GigaSpesaListaCooperativeDto
    {
        public class Request
        {
            /// <summary>
            /// Sent under the query name phoneNumber, while JSON written from this class without an
            /// attribute would use the property name phonenumber.
            /// </summary>
            [QueryStringParameter("phoneNumber")]
            public string phonenumber { get; set; }

            public static Request Create(string phonenumber)
            {
                return new Request
                {
                    phonenumber = phonenumber
                };
            }
        }

        public class Response : EmptyResponse, IRenlaRiaResponse
        {
            [JsonProperty("listaCooperativa")]
            public Cooperativa[] ListaCooperative { get; set; }

            [JsonProperty("descrizione")]
            public string Description { get; set; }
        }

        public class Cooperativa
        {
            [JsonProperty("nomeCooperativa")]
            public string NomeCooperativa { get; set; }

            [JsonProperty("idCooperativa")]
            public string IdCooperativa { get; set; }

            /// <summary>
            /// JsonIgnore keeps isChecked out of JSON in both directions; after deserialization it
            /// is false until code sets it.
            /// </summary>
            [JsonIgnore]
            public bool isChecked { get; set; }
        }
    }
}
