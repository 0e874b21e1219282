/*
 * Base for the app's home-screen widget services. It exposes shared handlers resolved through
 * InterfacesResolver and builds the notification needed to enter the foreground. It also creates
 * the three status layouts the widgets share: loading, not logged in, and loading error with a
 * retry. Subclasses name their widget provider type and decide on binding. The static builders
 * take the context and the provider type as arguments, so widget update code can call them without
 * a service instance.
 */
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.Core.App;
using Android.Widget;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Utils;
using Android.Appwidget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Splash;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Widgets.Services
{
    public abstract class BaseWidgetService : Service
    {
        public abstract System.Type WidgetProviderType { get; }

        public abstract override Android.OS.IBinder OnBind(Intent intent);

        /// <summary>
        /// These properties are expression-bodied, so each access calls InterfacesResolver.Resolve
        /// again instead of caching a value here.
        /// </summary>
        protected static IRenlaRiaServices RenlaRiaServices => InterfacesResolver.Resolve<IRenlaRiaServices>();
        protected static IPreferencesHandler PreferencesHandler => InterfacesResolver.Resolve<IPreferencesHandler>();
        protected static ICredentialsHandler CredentialsHandler => InterfacesResolver.Resolve<ICredentialsHandler>();
        /// <summary>
        /// The preference key is "default_number" followed by the stored user_last_cf value. For
        /// example, a stored value ABC reads the key default_numberABC.
        /// </summary>
        protected static string DefaultNumber => PreferencesHandler.GetString("default_number" + PreferencesHandler.GetString("user_last_cf"));

        // From Android 8 a foreground service needs a notification with a channel.
        protected Notification BuildForegroundNotification()
        {
            // Before Android 8 there are no channels, so an empty Notification is returned.
            if (Build.VERSION.SdkInt < BuildVersionCodes.O)
                return new Notification();
            const string channelId = "counters_widget_update";
            var manager = (NotificationManager)GetSystemService(NotificationService);
            // Creating a channel whose id already exists does not add a second one, so repeated
            // calls reuse the same channel.
            manager.CreateNotificationChannel(new NotificationChannel(channelId, "Widget", NotificationImportance.Low));
            return new NotificationCompat.Builder(this, channelId).SetSmallIcon(Resource.Drawable.ic_stat_mobile).Build();
        }

        public static RemoteViews GetLoadingView(Context context) => new RemoteViews(context.PackageName, Resource.Layout.widget_loading);

        public static RemoteViews GetNotLoggedView(Context context)
        {
            RemoteViews updateViews = new RemoteViews(context.PackageName, Resource.Layout.widget_not_logged);

            // The flags let the splash screen start from the widget in a new task and clear any
            // activities above an existing instance.
            Intent intent = new Intent(context, typeof(SplashActivity));
            intent.SetFlags(ActivityFlags.ClearTop | ActivityFlags.NewTask | ActivityFlags.SingleTop);

            var pendingIntent = PendingIntent.GetActivity(context, 0, intent, PendingIntentFlags.UpdateCurrent);
            updateViews.SetOnClickPendingIntent(Resource.Id.fl_container, pendingIntent);

            return updateViews;
        }

        public static RemoteViews GetLoadingErrorView(Context context, System.Type WidgetProviderType)
        {
            RemoteViews updateViews = new RemoteViews(context.PackageName, Resource.Layout.widget_loading_error);

            // Collects every widget id of the provider so that one retry broadcast refreshes all
            // of them.
            int[] ids = AppWidgetManager.GetInstance(context).GetAppWidgetIds(new ComponentName(context, Java.Lang.Class.FromType(WidgetProviderType).Name));

            var intentRefresh = new Intent(context, WidgetProviderType);
            intentRefresh.SetAction(AppWidgetManager.ActionAppwidgetUpdate);
            intentRefresh.PutExtra("mywidgetproviderwidgetids", ids);

            // This uses request code 0 with UpdateCurrent. A later equal intent reuses this
            // PendingIntent and replaces its extras with the newest widget ids.
            PendingIntent widgetRetryPendingIntent = PendingIntent.GetBroadcast(context, 0, intentRefresh, PendingIntentFlags.UpdateCurrent);
            updateViews.SetOnClickPendingIntent(Resource.Id.iv_retry, widgetRetryPendingIntent);
            return updateViews;
        }
    }
}
