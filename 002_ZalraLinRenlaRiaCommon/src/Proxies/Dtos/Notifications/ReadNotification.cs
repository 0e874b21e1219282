/*
 * Carries the request and response for the ReadNotification call. Create wraps the logger id that
 * the QueryStringParameter attribute names "pushnotificationloggerid". The response returns the id
 * from "idNotificaLetta" plus updateEseguito, a bool that stays false when its key is missing.
 */
using ZalraLin.RenlaRia.Common.Utils.Attributes;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Notifications
{
    public class ReadNotification
    {
        public class Request
        {
            [QueryStringParameter("pushnotificationloggerid")]
            public string pushnotificationloggerid { get; set; }

            public static Request Create(string pushnotificationloggerid)
            {
                return new Request
                {
                    pushnotificationloggerid = pushnotificationloggerid,
                };
            }
        }

        public class Response : EmptyResponse, IRenlaRiaResponse
        {
            [JsonProperty(PropertyName = "idNotificaLetta")]
            public string idNotificaLetta { get; set; }

            [JsonProperty(PropertyName = "updateEseguito")]
            public bool updateEseguito { get; set; }
        }
    }
}
