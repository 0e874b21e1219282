/*
 * Turns a push message's data dictionary into a system notification. It reads the title, body,
 * badge and click action from fixed keys, builds an intent into MainActivity or SplashActivity,
 * and wraps it in a PendingIntent. It also stores the badge count in preferences and broadcasts it
 * through the messaging service before posting. Badge and counter failures are swallowed so they
 * never block the notification.
 */
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.Core.App;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Splash;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Interfaces;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Utils;
using Plugin.CurrentActivity;
using System;
using System.Collections.Generic;
using XamarinShortcutBadger;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Notification
{
    public class NotificationUtil
    {
        #region Constants
        public const string CLICKS_CHANNEL = "ANDROID-CHANNEL";
        #endregion
        #region Notification Data Key

        /// <summary>
        /// Keys looked up in the push data dictionary.
        /// </summary>
        const string NOTIFICATION_BADGE = "badge";
        const string NOTIFICATION_TITLE = "title";
        const string NOTIFICATION_BODY = "body";
        const string NOTIFICATION_CLICK_ACTION = "click_action";

        #endregion
        /// <summary>
        /// Any exception from the badge library is caught and ignored, so a launcher without badge
        /// support never breaks the caller.
        /// </summary>
        public static void UpdateBadge(Context context, int count)
        {
            try
            {
                XamarinShortcutBadger.ShortcutBadger.ApplyCount(context, count);
            }
            catch (Exception ex)
            {


            }
        }

        public static void ManageNotification(Context context, IDictionary<string, string> notificationData, string messageId, IMessagingServices messagingServices)
        {
            var intent = GetIntent(context, notificationData, messageId);

            // Runs after GetIntent, so a data key named like one of GetIntent's extras overwrites
            // that extra.
            foreach (var key in notificationData.Keys)
            {
                intent.PutExtra(key, notificationData[key]);
            }

            var random = new Random();
            // One random value in [100000, 999999) serves as both the PendingIntent request code
            // and the notification id. Distinct codes keep UpdateCurrent from replacing an earlier
            // notification's extras. Two messages that draw the same number replace each other.
            var requestID = random.Next(100000, 999999);

            // From Android 12 (S), a PendingIntent must declare its mutability, so Immutable is
            // added only there.
            var pendingIntentFlags = Build.VERSION.SdkInt >= BuildVersionCodes.S
                ? PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable
                : PendingIntentFlags.UpdateCurrent;
            var pendingIntent = PendingIntent.GetActivity(context, requestID, intent, pendingIntentFlags);
            int badgeNumber = GetValueFromDataInt(notificationData, NOTIFICATION_BADGE);

            var notificationBuilder = new NotificationCompat.Builder(context, MainActivity.CHANNEL_ID)
            .SetSmallIcon(Resource.Drawable.ic_stat_mobile)
            .SetContentTitle(GetValueFromData(notificationData, NOTIFICATION_TITLE))
            .SetContentText(GetValueFromData(notificationData, NOTIFICATION_BODY))
            .SetNumber(badgeNumber)
            .SetStyle(new NotificationCompat.BigTextStyle().BigText(GetValueFromData(notificationData, NOTIFICATION_BODY)))
            .SetAutoCancel(true)
            .SetContentIntent(pendingIntent);
            // The in-app counter is stored and broadcast before the notification is shown.
            UpdateInAppBadgeCounter(badgeNumber, messagingServices);
            NotificationManagerCompat notificationManager = NotificationManagerCompat.From(context);
            notificationManager.Notify(requestID, notificationBuilder.Build());
        }

        public static string GetValueFromData(IDictionary<string, string> notificationData, string key)
        {
            string value = "";
            // TryGetValue sets value to null when the key is missing, so the method returns null
            // rather than "".
            notificationData.TryGetValue(key, out value);
            return value;
        }

        private static int GetValueFromDataInt(IDictionary<string, string> notificationData, string key)
        {
            string value = "";

            try
            {
                notificationData.TryGetValue(key, out value);
                // Convert.ToInt16 turns null into 0. Text that is not numeric or lies outside the
                // Int16 range throws, which yields 0: "5" gives 5, "40000" gives 0.
                return Convert.ToInt16(value);
            }
            catch (Exception ex)
            {
            }

            return 0;
        }


        #region Private Method

        /// <summary>
        /// Targets SplashActivity when no activity is current or the splash is showing, and
        /// MainActivity otherwise. ClearTop with SingleTop reuses an existing instance instead of
        /// stacking a new one.
        /// </summary>
        private static Intent GetIntent(Context context, IDictionary<string, string> notificationData, string messageId)
        {
            var mainActivityType = typeof(MainActivity);
            var currentActivity = CrossCurrentActivity.Current.Activity;

            if (currentActivity is SplashActivity || null == currentActivity)
            {
                mainActivityType = typeof(SplashActivity);
            }

            var intent = new Intent(context, mainActivityType);
            intent.AddFlags(ActivityFlags.ClearTop | ActivityFlags.SingleTop);
            intent.PutExtra("push_notification_extra_id_message", messageId);
            intent.PutExtra("push_notification_extra_action", GetValueFromData(notificationData, NOTIFICATION_CLICK_ACTION));

            return intent;
        }

        private static void UpdateInAppBadgeCounter(int badgeNumber, IMessagingServices messagingServices)
        {
            try
            {
                // Stores the same badge number under the key the broadcast uses. The whole step is
                // inside a try whose catch discards errors.
                InterfacesResolver.Resolve<IPreferencesHandler>().Set("push_notification_last_counter", badgeNumber);

                var intent = new Intent();
                intent.SetAction("coop.voce3.PUSH_NOTIFICATION");
                intent.PutExtra("push_notification_last_counter", badgeNumber);
                messagingServices.SendMessagingBroadcast(intent, badgeNumber);
            }
            catch (Exception ex)
            {
            }
        }
        #endregion
    }
}
