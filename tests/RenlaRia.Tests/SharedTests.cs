/*
 * Checks that syncing a notification history into PushNotificationLogic keeps only the entries not
 * flagged as removed. It also checks that a kept entry's Data JSON can be read back as an object.
 */
using System.Linq;
using System.Threading.Tasks;
using Xunit;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Notifications;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Shared.Common.BusinessLogic;

namespace RenlaRia.Tests
{
    /// <summary>The 005/006 classes built in their own projects.</summary>
    public class SharedTests
    {
        [Fact]
        public async Task NotificationHistoryKeepsOnlyTheNotificationsNotRemoved()
        {
            var history = new GetNotificationsHistory.Response
            {
                List = new[]
                {
                    new PushNotificationDto { Id = "n1", Title = "Credito", Data = "{\"sim\":\"3331234567\"}" },
                    new PushNotificationDto { Id = "n2", Title = "Vecchia", IsRemoved = true },
                }
            };
            // Clears the local store first, so entries left by other tests cannot join the kept
            // list.
            PushNotificationLogic.Instance.RemoveAll();

            await PushNotificationLogic.Instance.SyncLocalData(history);

            var kept = PushNotificationLogic.Instance.Get().ToList();
            // The response's Id ends up as the local RemoteId, and n2 is dropped because IsRemoved
            // is set.
            Assert.Equal(new[] { "n1" }, kept.Select(n => n.RemoteId));
            // GetData parses the stored Data string, so the sim value comes back from the JSON
            // object.
            Assert.Equal("3331234567", kept[0].GetData<Newtonsoft.Json.Linq.JObject>()["sim"].ToString());
        }
    }
}
