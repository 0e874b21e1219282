/*
 * Holds the id of a notification to delete, tagged as query-string parameter "id"; there is no
 * Create factory and no Response type.
 */
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils.Attributes;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Notifications
{
    public static class DeleteNotification
    {
        public class Request
        {
            [QueryStringParameter("id")]
            public string Id { get; set; }
        }
    }
}
