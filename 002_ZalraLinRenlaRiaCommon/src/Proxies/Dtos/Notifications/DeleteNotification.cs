/*
 * Pairs the request and response for removing one notification. Create wraps the logger id, which
 * the QueryStringParameter attribute names "pushnotificationloggerid", and the response returns an
 * id read from "idNotificaEliminata".
 */
using Newtonsoft.Json;

using ZalraLin.RenlaRia.Common.Utils.Attributes;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Notifications
{
    public static class DeleteNotification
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
            [JsonProperty(PropertyName = "idNotificaEliminata")]
            public string idNotificaEliminata { get; set; }
        }
    }
}
