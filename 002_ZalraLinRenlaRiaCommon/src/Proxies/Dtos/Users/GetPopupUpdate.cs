/*
 * Sends the platform and the last version to ask whether an update popup should be shown. It reads
 * back the popup's title, description, show flag, released version and a day count.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Users
{

    public class GetPopupUpdate
    {
        /// <summary>
        /// Derives from BaseRequest, but Create fills only Platform and LastVersion and leaves the
        /// inherited members at their defaults.
        /// </summary>
        public class Request : BaseRequest
        {
            public static Request Create(
                 string platform
                , string lastVersion
                ) => new Request
                {
                    Platform = platform,
                    LastVersion = lastVersion
                };

            [JsonProperty(PropertyName = "platform")]
            public string Platform { get; set; }

            [JsonProperty(PropertyName = "lastVersion")]
            public string LastVersion { get; set; }
        }

        public class Response : EmptyResponse, IRenlaRiaResponse
        {
            [JsonProperty(PropertyName = "titolo")]
            public string Title { get; set; }

            [JsonProperty(PropertyName = "descrizione")]
            public string Description { get; set; }

            /// <summary>
            /// False when showPopUp is missing, so the popup stays hidden unless the server asks
            /// for it.
            /// </summary>
            [JsonProperty(PropertyName = "showPopUp")]
            public bool ShowAlert { get; set; }

            [JsonProperty(PropertyName = "releasedVersion")]
            public string Version { get; set; }

            /// <summary>
            /// The day count arrives as a string, so callers must parse it before doing any
            /// arithmetic.
            /// </summary>
            [JsonProperty(PropertyName = "giorni")]
            public string Days { get; set; }
        }
    }
}
