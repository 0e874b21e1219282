/*
 * Remote calls for push notifications: register a token, confirm a message was read, delete a
 * token. Each takes its own Request DTO and returns a Task of the matching Response.
 */
using ZalraLin.RenlaRia.Common.Proxies.Dtos.PushNotification;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.Functionality.PushNotification.MVP
{
    public interface IFirebasePushNotificationRegistrationModel
    {
        Task<PushNotificationRegistrationToken.Response> CallRegistrationPushNoticationToken(PushNotificationRegistrationToken.Request request);
        Task<PushNotificationConfirmReading.Response> CallConfirmReadingPushNotification(PushNotificationConfirmReading.Request request);
        Task<PushNotificationDeleteToken.Response> CallDeletePushNoticationToken(PushNotificationDeleteToken.Request request);
    }
}
