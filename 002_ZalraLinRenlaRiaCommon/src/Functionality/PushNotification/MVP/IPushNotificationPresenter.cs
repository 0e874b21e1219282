/*
 * Notification list presenter: awaitable click and delete handlers taking a NotificationDetail,
 * and a refresh that returns the list as its Task result.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.BaseInterfaces;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Notifications;

namespace ZalraLin.RenlaRia.Common.Functionality.PushNotification.MVP
{
    public interface IPushNotificationPresenter : IBasePresenter
    {
        Task OnNotificationClicked(NotificationDetail notification);
        Task OnNotificatonDeleteClicked(NotificationDetail notification);
        Task<List<NotificationDetail>> RefreshNotifications();
    }
}
