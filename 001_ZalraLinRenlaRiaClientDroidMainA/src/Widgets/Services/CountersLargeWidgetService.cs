/*
 * Builds the RemoteViews for the large counters widget and hosts the service started for it.
 * BuildUpdate checks the widget token, then fetches counters through the automatic or the manual
 * call. It caches each non-null response in preferences and falls back to that cache when the call
 * yields null, and any failure turns into the shared error view. The counters list is not filled
 * here. Instead, the counters are serialized into the intent for CountersWidgetRemoteViewService,
 * whose factory is given the rows. The shortcut buttons open MainActivity on a given fragment, and
 * the refresh icon broadcasts an update to every large widget.
 */
using Android.App;
using Android.Content;
using Android.Widget;
using System.Threading.Tasks;
using System;
using Android.Net;
using Newtonsoft.Json;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Widgets;
using Android.Appwidget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Widgets.Components;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities;
using ZalraLin.RenlaRia.Common.Utils.Extensions;
using ZalraLin.RenlaRia.Common.Utils;
using Android.Content.PM;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Widgets.Adapters;
using ZalraLin.RenlaRia.Common.Handlers;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Widgets.Services
{
    [Service(Permission = Android.Manifest.Permission.BindRemoteViews)]
    public class CountersLargeWidgetService : BaseCountersWidgetService
    {
        public override Type WidgetProviderType => typeof(CountersLargeWidget);

        /// <summary>
        /// isAutomatic chooses GetWidgetCounters over GetWidgetCountersManual, and defaultNumber
        /// goes into the request along with the token. A blank token returns the not-logged view
        /// without any call.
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

                    // A non-null response overwrites the cache, and a null one falls back to the
                    // last cached JSON. With no cache, the thrown exception lands in the catch
                    // below and yields the error view.
                    if (response != null)
                    {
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

                    updateViews = new RemoteViews(context.PackageName, Resource.Layout.widget_counters_large);

                    var clickLaunchActivity = new Intent(context, typeof(MainActivity));
                    // Request code 4 keeps this PendingIntent apart from the button intents, which
                    // also target MainActivity but use codes 0 to 3.
                    var clickLaunchPendingIntent = PendingIntent.GetActivity(context, 4, clickLaunchActivity, PendingIntentFlags.UpdateCurrent);

                    // Row clicks in lv_counters launch MainActivity only when the rows set fill-in
                    // intents, which are merged into this template.
                    updateViews.SetPendingIntentTemplate(Resource.Id.lv_counters, clickLaunchPendingIntent);

                    int[] widgetIds = AppWidgetManager.GetInstance(context).GetAppWidgetIds(new ComponentName(context, Java.Lang.Class.FromType(typeof(CountersLargeWidget)).Name));
                    string packageName = context.PackageName;
                    Intent remoteAdapterIntent = new Intent(context, typeof(CountersWidgetRemoteViewService));

                    remoteAdapterIntent.SetPackage(packageName);
                    remoteAdapterIntent.PutExtra(AppWidgetManager.ExtraAppwidgetIds, widgetIds);
                    // The data URI encodes the intent with the widget ids set above, making it
                    // distinct for each set of ids. It is built before the counters JSON is added,
                    // so that JSON is not part of it.
                    remoteAdapterIntent.SetData(Android.Net.Uri.Parse(remoteAdapterIntent.ToUri(IntentUriType.AndroidAppScheme)));
                    // This key is CountersWidgetRemoteViewService.EXTRA_KEY_DATA, where the JSON
                    // is deserialized back into counters.
                    remoteAdapterIntent.PutExtra(CountersWidgetRemoteViewService.EXTRA_KEY_DATA, JsonConvert.SerializeObject(response.Counters));

                    updateViews.SetRemoteAdapter(Resource.Id.lv_counters, remoteAdapterIntent);
                    // tv_empty_list is shown in place of the list when the adapter has no rows.
                    updateViews.SetEmptyView(Resource.Id.lv_counters, Resource.Id.tv_empty_list);
                    updateViews.SetTextViewText(Resource.Id.tv_balance_label, context.GetString(Resource.String.your_balance));

                    string valoreBalance;
                    string valoreCurrencyBalance;

                    // A missing balance shows "-" with an empty currency.
                    if (response.Balance != null)
                    {
                        valoreBalance = response.Balance.Value;
                        valoreCurrencyBalance = response.Balance.Currency;
                    }
                    else
                    {
                        valoreBalance = "-";
                        valoreCurrencyBalance = string.Empty;
                    }

                    updateViews.SetTextViewText(Resource.Id.tv_balance_value, valoreBalance);
                    updateViews.SetTextViewText(Resource.Id.tv_balance_currency, valoreCurrencyBalance);
                    // Only the second footer label is shown. For example, ["a", "b"] shows b,
                    // while null, a one-item array or an empty second entry shows an empty string.
                    updateViews.SetTextViewText(Resource.Id.tv_widget_status, response.FooterStatusLabel != null && response.FooterStatusLabel.Length > 1 && !string.IsNullOrEmpty(response.FooterStatusLabel[1]) ? response.FooterStatusLabel[1] : string.Empty);

                    BuildButtons(context, updateViews);
                    BuildRefresh(context, updateViews);
                }
                catch (Exception)
                {
                    // Any exception from the call, the cache or building the views yields the
                    // retry view instead.
                    updateViews = GetLoadingErrorView(context, typeof(CountersLargeWidget));
                }
            }

            return updateViews;
        }

        private static void BuildButtons(Context context, RemoteViews updateViews)
        {
            updateViews.SetTextViewText(Resource.Id.btn_ricarica, context.GetString(Resource.String.ricarica).Capitalize());
            updateViews.SetTextViewText(Resource.Id.btn_le_tue_promo, context.GetString(Resource.String.widget_promo).Capitalize());
            updateViews.SetTextViewText(Resource.Id.btn_rinnova_promo, context.GetString(Resource.String.widget_rinnova_promo).Capitalize());
            updateViews.SetTextViewText(Resource.Id.btn_offerte_attivabili, context.GetString(Resource.String.widget_offerte_attivabili).Capitalize());

            // The distinct request codes 0 to 3 keep four separate PendingIntents. All four
            // intents target MainActivity and differ only in extras, which PendingIntent matching
            // ignores, so a shared code would let UpdateCurrent overwrite one with another.
            // le_tue_promo and rinnova_promo both open fragment 2 but pass different button names.
            SetButtonOnClickListener(context, updateViews, Resource.Id.btn_ricarica, 1, 0);
            SetButtonOnClickListener(context, updateViews, Resource.Id.btn_le_tue_promo, 2, 1);
            SetButtonOnClickListener(context, updateViews, Resource.Id.btn_offerte_attivabili, 3, 2);
            SetButtonOnClickListener(context, updateViews, Resource.Id.btn_rinnova_promo, 2, 3);
        }

        private static void BuildRefresh(Context context, RemoteViews updateViews)
        {
            // Targets CountersLargeWidget with the update action, like the retry in
            // GetLoadingErrorView. With the same request code 0 both resolve to one PendingIntent,
            // and UpdateCurrent refreshes its widget ids.
            var intentRefresh = new Intent(context, typeof(CountersLargeWidget));
            intentRefresh.SetAction(AppWidgetManager.ActionAppwidgetUpdate);

            int[] ids = AppWidgetManager.GetInstance(context).GetAppWidgetIds(new ComponentName(context, Java.Lang.Class.FromType(typeof(CountersLargeWidget)).Name));
            intentRefresh.PutExtra("mywidgetproviderwidgetids", ids);

            PendingIntent widgetRefreshPendingIntent = PendingIntent.GetBroadcast(context, 0, intentRefresh, PendingIntentFlags.UpdateCurrent);
            updateViews.SetOnClickPendingIntent(Resource.Id.iv_refresh, widgetRefreshPendingIntent);
        }

        private static void SetButtonOnClickListener(Context context, RemoteViews updateViews, int buttonId, int fragmentId, int requestCode)
        {
            var downloadListIntent = new Intent(context, typeof(MainActivity));
            // Passes the fragment id, and the event name from GetIdButton, as extras.
            downloadListIntent.PutExtra("EXTRA_KEY_START_FRAGMENT_ID", fragmentId);
            downloadListIntent.PutExtra("EXTRA_KEY_BUTTON_NAME_WIDGET", GetIdButton(buttonId));

            downloadListIntent.SetFlags(ActivityFlags.ClearTop | ActivityFlags.NewTask);
            PendingIntent pendingIntent = PendingIntent.GetActivity(context, requestCode, downloadListIntent, PendingIntentFlags.UpdateCurrent);

            updateViews.SetOnClickPendingIntent(buttonId, pendingIntent);
        }

        public override void OnCreate() => base.OnCreate();

        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            // Enters the foreground with notification id 1 and leaves it at once.
            // StopForeground(true) also removes the notification.
            StartForeground(1, BuildForegroundNotification());
            StopForeground(true);
            return base.OnStartCommand(intent, flags, startId);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            StopSelf();
        }

        /// <summary>
        /// Maps each button resource id to its event name; any other id gives an empty string.
        /// </summary>
        private static string GetIdButton(int idButton)
        {
            switch (idButton)
            {
                case Resource.Id.btn_ricarica:
                    return "event_button_ricarica";
                case Resource.Id.btn_le_tue_promo:
                    return "event_button_le_tue_promo";
                case Resource.Id.btn_offerte_attivabili:
                    return "event_button_offerte_attivabili";
                case Resource.Id.btn_rinnova_promo:
                    return "event_button_rinnova_promo";
                default:
                    return string.Empty;
            }
        }
    }
}
