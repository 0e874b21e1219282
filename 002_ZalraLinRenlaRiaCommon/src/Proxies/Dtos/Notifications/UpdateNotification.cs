/*
 * Splits one update call into two objects. RequestUri holds the id under the QueryStringParameter
 * name "id", and RequestBody holds the flag that Newtonsoft writes as "isRead". Each has its own
 * Create, and no response type is declared here.
 */
using ZalraLin.RenlaRia.Common.Utils.Attributes;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Notifications
{
    public static class UpdateNotification
    {
        public class RequestUri
        {
            [QueryStringParameter("id")]
            public string Id { get; set; }

            public static RequestUri Create(string id)
            {
                return new RequestUri
                {
                    Id = id,
                };
            }
        }

        public class RequestBody
        {
            [JsonProperty(PropertyName = "isRead")]
            public bool IsRead { get; set; }

            public static RequestBody Create(bool isRead)
            {
                return new RequestBody
                {
                    IsRead = isRead,
                };
            }
        }
    }
}
