/*
 * Shows the notification list and keeps it in step with the server. OnReady loads the list. A
 * click on a notification opens it, marking an unread one as read first. Delete removes a
 * notification and reloads the whole list, and RefreshNotifications returns a fresh list. Every
 * method hides the loader in finally and swallows exceptions, so a failure leaves the view as it
 * was.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.BaseInterfaces;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Functionality.Base;
using ZalraLin.RenlaRia.Common.Functionality.PushNotification.MVP;
using ZalraLin.RenlaRia.Common.Managers;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Notifications;
using ZalraLin.RenlaRia.Common.Utils;

namespace ZalraLin.RenlaRia.Common.Functionality.PushNotification
{
    public class PushNotificationPresenter : BasePresenter<IPushNotificationView>, IPushNotificationPresenter
    {
        private const string TAG = "PushNotificationPresenter";

        public PushNotificationPresenter(IPushNotificationView view) : base(view)
        {

        }

        public override void OnFinish()
        {
        }

        public override async Task OnReady()
        {
            cnl.ShowProgressLoader(true);
            try
            {
                // If the response is null, reading Notifications throws; the exception is
                // swallowed and the list stays uninitialised.
                var getNotificationListResponse = await UserInfoLogic.Instance.GetNotificationList(true);
                cnl.InitNotifications(getNotificationListResponse.Notifications);
            }
            catch (Exception) { }
            finally
            {
                cnl.ShowProgressLoader(false);
            }
        }

        async Task IPushNotificationPresenter.OnNotificationClicked(NotificationDetail notification)
        {
            cnl.ShowProgressLoader(true);
            try
            {
                // Read notifications open directly. Unread ones are first confirmed with the
                // server.
                if (notification.letta)
                {
                    cnl.NavigateToDetail(notification);
                }
                else
                {
                    var confirmReadingResponse = await UserInfoLogic.Instance.ReadNotification(notification.pushNotificationLoggerId);

                    if (confirmReadingResponse != null)
                    {
                        // The local flag is set only after a non-null confirmation; otherwise the
                        // detail is not opened.
                        notification.letta = true;
                        cnl.NavigateToDetail(notification);
                    }
                }
            }
            catch (Exception) { }
            finally
            {
                cnl.ShowProgressLoader(false);
            }
        }

        async Task IPushNotificationPresenter.OnNotificatonDeleteClicked(NotificationDetail notification)
        {
            cnl.ShowProgressLoader(true);
            try
            {
                // The list is fetched again after deletion rather than removing the item locally.
                // If deletion fails, the list is not reloaded.
                await UserInfoLogic.Instance.DeleteNotification(notification.pushNotificationLoggerId);
                var getNotificationListResponse = await UserInfoLogic.Instance.GetNotificationList(true);
                cnl.UpdateNotificationsAfterDelete(getNotificationListResponse.Notifications);
            }
            catch (Exception) { }
            finally
            {
                cnl.ShowProgressLoader(false);
            }
        }

        async Task<List<NotificationDetail>> IPushNotificationPresenter.RefreshNotifications()
        {
            cnl.ShowProgressLoader(true);
            try
            {
                var getNotificationListResponse = await UserInfoLogic.Instance.GetNotificationList(true);
                return getNotificationListResponse.Notifications;
            }
            catch (Exception) { }
            finally
            {
                cnl.ShowProgressLoader(false);
            }
            // Reached only when the fetch throws, so callers get null instead of an exception.
            return null;
        }
    }
}
