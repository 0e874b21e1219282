/*
 * Fills the large widget's counters list from outside the app process. It turns the JSON passed in
 * the adapter intent back into counters and hands them to WidgetCountersRemoteViewsFactory. Only
 * holders of BindRemoteViews may bind to it, and it is not exported.
 */
using Android.Content;
using Android.Widget;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using Newtonsoft.Json;
using Android.App;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Widgets.Adapters;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Widgets.Services
{
    [Service(Permission = Android.Manifest.Permission.BindRemoteViews, Exported = false)]
    public class CountersWidgetRemoteViewService : RemoteViewsService
    {
        public const string EXTRA_KEY_DATA = "DATA_COUNTERS_WIDGET";

        public override RemoteViewsService.IRemoteViewsFactory OnGetViewFactory(Intent intent)
        {
            int widgetId = intent.GetIntExtra("appWidgetId", 0);
            // A missing EXTRA_KEY_DATA extra makes DeserializeObject throw.
            WidgetCounterDto[] counters = JsonConvert.DeserializeObject<WidgetCounterDto[]>(intent.GetStringExtra(EXTRA_KEY_DATA));
            return new WidgetCountersRemoteViewsFactory(ApplicationContext, counters);
        }
    }
}
