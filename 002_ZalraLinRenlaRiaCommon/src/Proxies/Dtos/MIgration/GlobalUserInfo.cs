/*
 * Describes the JSON shape of a per-user settings response and its nested cash-desk block.
 * Newtonsoft maps each listed key onto a C# property whose name often differs from the key, for
 * example "storeLocatorUrl" to CashDeskStoresURL, so the wire name changes only through its
 * JsonProperty attribute.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.MIgration
{
    public class GlobalUserInfo
    {
        public class Response : EmptyResponse, IRenlaRiaResponse
        {
            [JsonProperty(PropertyName = "userDaMigrare")]
            public bool IsMigrationUser { get; set; }

            [JsonProperty(PropertyName = "timerMillisecondiChat")]
            public int TimerMillisecondiChat { get; set; }

            [JsonProperty(PropertyName = "storeLocatorUrl")]
            public string CashDeskStoresURL { get; set; }

            /// <summary>
            /// Deserialized as a nested object, so when the key is absent the property stays null
            /// and readers must check it before using its members.
            /// </summary>
            [JsonProperty(PropertyName = "ricaricaInCassa")]
            public RicaricaInCassa RicaricaInCassa { get; set; }

            [JsonProperty(PropertyName = "enablePayPal")]
            public bool IsPaypalAvailable { get; set; }
        }
    }

    public class RicaricaInCassa
    {
        [JsonProperty(PropertyName = "ricaricaInCassaVisible")]
        public bool IsCashDeskVisible { get; set; }

        [JsonProperty(PropertyName = "descrizionePageTagli")]
        public string DescrizionePageTagli { get; set; }

    }
}
