/*
 * RemoteViewsService asks this factory for Count and then GetViewAt for each position. The array
 * is fixed at construction, so OnDataSetChanged has nothing to reload.
 */
using Android.Content;
using Android.Widget;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Widgets.Adapters
{
    // The rows of the large widget's counters list: channel, what is left and of how much.
    public class WidgetCountersRemoteViewsFactory : Java.Lang.Object, RemoteViewsService.IRemoteViewsFactory
    {
        private readonly Context context;
        private readonly WidgetCounterDto[] counters;

        public WidgetCountersRemoteViewsFactory(Context context, WidgetCounterDto[] counters)
        {
            this.context = context;
            // A null array becomes empty, which gives Count 0 and no rows.
            this.counters = counters ?? new WidgetCounterDto[0];
        }

        public int Count => counters.Length;
        /// <summary>
        /// Ids are positions, and they stay stable because the array never changes.
        /// </summary>
        public bool HasStableIds => true;
        /// <summary>
        /// Null lets the widget host use its default loading view.
        /// </summary>
        public RemoteViews LoadingView => null;
        public int ViewTypeCount => 1;

        public long GetItemId(int position) => position;

        public RemoteViews GetViewAt(int position)
        {
            var counter = counters[position];
            var views = new RemoteViews(context.PackageName, Resource.Layout.widget_counter_item);
            views.SetTextViewText(Resource.Id.tv_counter_channel, counter.ChannelType);
            // The left and right labels are joined by a space, so "5" and "10" give "5 10"; a null
            // CounterInfo gives a single space.
            views.SetTextViewText(Resource.Id.tv_counter_value, counter.CounterInfo?.LeftLabel + " " + counter.CounterInfo?.RightLabel);
            return views;
        }

        public void OnCreate() { }
        public void OnDataSetChanged() { }
        public void OnDestroy() { }
    }
}
