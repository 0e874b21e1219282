/*
 * Keeps the in-memory push notification list in step with the remote history and relays token
 * registration and read-state updates. GetAsync syncs at most once every five minutes. It stores
 * the last sync time, in seconds, in preferences and asks the server for changes since then.
 * SyncLocalData merges a history response into objList, and UpdateStatus writes to the remote
 * before it saves locally.
 */
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Shared.Common.Models;
using ZalraLin.RenlaRia.Common.Utils.Exstensions;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Notifications;
using ZalraLin.RenlaRia.Common.Utils;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Shared.Common.BusinessLogic
{
    public class PushNotificationLogic : BaseLogic<PushNotification>
    {
        private static readonly Lazy<PushNotificationLogic> instance = new Lazy<PushNotificationLogic>(() => new PushNotificationLogic());

        public static PushNotificationLogic Instance { get { return instance.Value; } }


        private PushNotificationLogic() { }

        /// <summary>
        /// Any exception, from building the request or from the remote call, comes back as false
        /// instead of being thrown.
        /// </summary>
        public async Task<bool> RegisterToken(string token, string userId)
        {
            try
            {
                var request = RegisterNotificationToken.Request.Create(token, DeviceHandler.GetUniqueIdentifier(), userId);
                await RemoteDataService.RegisterNtfToken(request);
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        public override async Task<IEnumerable<PushNotification>> GetAsync()
        {
            var prefKey = "sync_notifications";
            var currentDateTime = DateTime.Now;

            // A sync happens when the stored time is older than five minutes ago. With a stored
            // 1000 s and now 1400 s, 1100 > 1000 and it syncs; at now 1200 s, 900 is not greater
            // and it skips. A missing key reads as -1, so the first call always syncs.
            var diffTime = DateTimeExt.ToSeconds(currentDateTime.AddMinutes(-5));
            var prefTime = PreferencesHandler.GetInt(prefKey, -1);

            bool syncRequired = diffTime > prefTime;
            if (syncRequired)
            {
                // -1 means never synced, so it sends null instead of a since-time to fetch the
                // full history.
                var request = GetNotificationsHistory.Request.Create(prefTime != -1 ? DateTimeExt.CreateFromSeconds(prefTime) : (DateTime?)null);
                var response = await RemoteDataService.GetNotificationsHistory(request);

                await SyncLocalData(response);
                // The time taken before the request is stored, and only after the merge finishes,
                // so a failed fetch throws and leaves the old time for the next call.
                PreferencesHandler.Set(prefKey, DateTimeExt.ToSeconds(currentDateTime));
            }

            return objList;
        }

        public async Task<bool> UpdateStatus(PushNotification entity)
        {
            try
            {
                // The remote update runs first, so if it throws, the local save is skipped and
                // false is returned.
                var requestUri = UpdateNotification.RequestUri.Create(entity.RemoteId);
                var requestBody = UpdateNotification.RequestBody.Create(entity.IsRead);

                await RemoteDataService.UpdateNotification(requestUri, requestBody);
                await SaveAsync(entity);

                return true;
            }
            catch
            {
                return false;
            }
        }

        public async Task SyncLocalData(GetNotificationsHistory.Response dto)
        {
            // Every RemoteId in the response counts as changed, removed ones included. Their old
            // copies are dropped first so the re-add cannot duplicate them.
            var changedIds = PushNotification.Create(dto.List).Select(e => e.RemoteId).ToList();
            // ToList snapshots the matches so objList can be changed while looping.
            foreach (var item in objList.Where(e => changedIds.Contains(e.RemoteId)).ToList())
                objList.Remove(item);
            // Only entries not flagged IsRemoved are re-added, so a removed notification leaves
            // the list for good.
            var result = PushNotification.Create(dto.List.Where(e => !e.IsRemoved));
            Add(result);
        }
    }
}
