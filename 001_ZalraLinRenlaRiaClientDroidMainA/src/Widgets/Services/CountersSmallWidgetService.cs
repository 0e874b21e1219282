/*
 * Builds the RemoteViews for the small counters widget and hosts the service started for it. The
 * fetch, cache and error flow matches the large widget and shares the same preferences cache key.
 * The layout itself shows only the balance, the nickname and three counter values, set directly,
 * plus a refresh icon. No list adapter or shortcut buttons are involved.
 */
using Android.App;
using Android.Content;
using Android.Widget;
using System.Threading.Tasks;
using System;
using Android.Net;
using Android.Appwidget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Widgets.Components;
using Newtonsoft.Json;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Widgets;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Widgets.Adapters;
using System.Linq;
using ZalraLin.RenlaRia.Common.Utils;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Widgets.Services
{
    [Service]
    public class CountersSmallWidgetService : BaseCountersWidgetService
    {
        public override Type WidgetProviderType => typeof(CountersSmallWidget);

        /// <summary>
        /// A blank token gives the not-logged view. Otherwise isAutomatic chooses between the
        /// automatic and the manual counters call.
        /// </summary>
        public static async Task<RemoteViews> BuildUpdate(Context context, bool isAutomatic, string defaultNumber)
        {
            RemoteViews updateViews = null;
            var token = CredentialsHandler.GetTokenWidget();

            if (string.IsNullOrWhiteSpace(token))
            {
                updateViews = GetNotLoggedView(context);
            }
            else
            {
                try
                {
                    GetWidgetCounters.Response response = null;

                    if (isAutomatic)
                        response = await RenlaRiaServices.GetWidgetCounters(GetWidgetCounters.UnsecureRequest.Create(token, defaultNumber));
                    else
                        response = await RenlaRiaServices.GetWidgetCountersManual(GetWidgetCounters.UnsecureRequest.Create(token, defaultNumber));

                    if (response != null)
                    {
                        // Writes the same cache key as the large widget, so either widget can fall
                        // back on the other's last response.
                        PreferencesHandler.Set("WIDGET_COUNTERS_CACHE_KEY", JsonConvert.SerializeObject(response));
                    }
                    else
                    {
                        var responseString = PreferencesHandler.GetString("WIDGET_COUNTERS_CACHE_KEY");
                        if (responseString != null)
                            response = JsonConvert.DeserializeObject<GetWidgetCounters.Response>(responseString);
                        else
                            throw new Exception();
                    }

                    updateViews = new RemoteViews(context.PackageName, Resource.Layout.widget_counters_small);

                    string packageName = context.PackageName;
                    updateViews.SetTextViewText(Resource.Id.tv_balance_label, context.GetString(Resource.String.your_balance));
                    // The balance is shown as value and currency joined by a space. With no
                    // balance this gives "- " with a trailing space.
                    var balance = response.Balance != null ? response.Balance.Value : "-";
                    var currency = response.Balance != null ? response.Balance.Currency : string.Empty;
                    updateViews.SetTextViewText(Resource.Id.tv_balance_value, balance + " " +currency);
                    updateViews.SetTextViewText(Resource.Id.tv_user_nickname, response.Nickname);
                    // Each counter is the first entry with that ChannelType, and any later
                    // duplicates are ignored. A null Counters array throws into the catch below.
                    var counter_net = response.Counters.FirstOrDefault(e => e.ChannelType == "internet");
                    var counter_sms = response.Counters.FirstOrDefault(e => e.ChannelType == "sms");
                    var counter_voce = response.Counters.FirstOrDefault(e => e.ChannelType == "voce");

                    // A missing channel shows "-", and a found counter shows its
                    // CounterInfo.RightLabel.
                    if (counter_net != null)
                        updateViews.SetTextViewText(Resource.Id.tv_internet_value, counter_net.CounterInfo.RightLabel);
                    else
                        updateViews.SetTextViewText(Resource.Id.tv_internet_value, "-");

                    if (counter_sms != null)
                        updateViews.SetTextViewText(Resource.Id.tv_sms_value, counter_sms.CounterInfo.RightLabel);
                    else
                        updateViews.SetTextViewText(Resource.Id.tv_sms_value, "-");

                    if (counter_voce != null)
                        updateViews.SetTextViewText(Resource.Id.tv_voce_value, counter_voce.CounterInfo.RightLabel);
                    else
                        updateViews.SetTextViewText(Resource.Id.tv_voce_value, "-");

                    BuildRefresh(context, updateViews);
                }
                catch (Exception)
                {
                    // Any failure in the call, the cache or building the views yields the retry
                    // view for the small widget.
                    updateViews = GetLoadingErrorView(context, typeof(CountersSmallWidget));
                }
            }

            return updateViews;
        }

        private static void BuildRefresh(Context context, RemoteViews updateViews)
        {
            // Same as the large widget's refresh but aimed at CountersSmallWidget, so the
            // broadcast updates small widgets only.
            var intentRefresh = new Intent(context, typeof(CountersSmallWidget));
            intentRefresh.SetAction(AppWidgetManager.ActionAppwidgetUpdate);

            int[] ids = AppWidgetManager.GetInstance(context).GetAppWidgetIds(new ComponentName(context, Java.Lang.Class.FromType(typeof(CountersSmallWidget)).Name));
            intentRefresh.PutExtra("mywidgetproviderwidgetids", ids);

            PendingIntent widgetRefreshPendingIntent = PendingIntent.GetBroadcast(context, 0, intentRefresh, PendingIntentFlags.UpdateCurrent);
            updateViews.SetOnClickPendingIntent(Resource.Id.iv_refresh, widgetRefreshPendingIntent);
        }

        public override void OnCreate() => base.OnCreate();

        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            // Notification id 2 differs from the large service's 1. The service leaves the
            // foreground straight away, and the notification is removed.
            StartForeground(2, BuildForegroundNotification());
            StopForeground(true);
            return base.OnStartCommand(intent, flags, startId);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            StopSelf();
        }
    }
}
