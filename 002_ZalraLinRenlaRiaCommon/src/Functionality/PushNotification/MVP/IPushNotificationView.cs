/*
 * Notification list view: initial fill, navigation to one notification's detail, and a redraw with
 * the list passed after a delete.
 */
using System.Collections.Generic;
using ZalraLin.RenlaRia.Common.BaseInterfaces;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Notifications;

namespace ZalraLin.RenlaRia.Common.Functionality.PushNotification.MVP
{
    public interface IPushNotificationView : IProgressLoader
    {
        void InitNotifications(List<NotificationDetail> notifications);
        void NavigateToDetail(NotificationDetail notification);
        void UpdateNotificationsAfterDelete(List<NotificationDetail> notifications);
    }
}
