/*
 * Fills a list with one row per dashboard counter. The constructor goes through SetData, which
 * replaces the activity and the items. GetView inflates or reuses a row and sets every field on
 * each call.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using System.Linq;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Home;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.Dashboard.Adapters
{
    // The counters of a promotion: what is left of each channel, or the label of a channel without counter.
    public class DashboardCountersAdapter : BaseAdapter<GetHomeInfo.DashboardCounter>
    {
        private Activity context;
        private GetHomeInfo.DashboardCounter[] items;

        public DashboardCountersAdapter(Activity context, GetHomeInfo.DashboardCounter[] items)
        {
            SetData(context, items);
        }

        public void SetData(Activity context, GetHomeInfo.DashboardCounter[] items)
        {
            this.context = context;
            // A null array becomes empty, so Count is 0.
            this.items = items ?? new GetHomeInfo.DashboardCounter[0];
        }

        public override int Count => items.Length;

        public override GetHomeInfo.DashboardCounter this[int position] => items[position];

        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // Recycled rows are rewritten field by field below, so none keeps another row's text,
            // progress or enabled state.
            var view = convertView ?? context.LayoutInflater.Inflate(Resource.Layout.dashboard_counter_item, null);
            var item = items[position];
            var counter = item.Counter;

            view.FindViewById<TextView>(Resource.Id.tvCounterChannel).Text = item.ChannelType;
            // With no Counter, the row shows NoCounter's label. Otherwise it shows the LeftLabel
            // values joined by spaces, then a space and RightLabel, so "3", "GB" and "of 10" give
            // "3 GB of 10".
            view.FindViewById<TextView>(Resource.Id.tvCounterLeft).Text = counter == null
                ? item.NoCounter?.Label
                : string.Join(" ", counter.LeftLabel?.List?.Select(l => l.Value) ?? new string[0]) + " " + counter.RightLabel;
            // A missing counter shows 0 progress.
            view.FindViewById<ProgressBar>(Resource.Id.pbCounter).Progress = counter?.Value ?? 0;
            view.Enabled = !item.IsCounterDisabled;
            return view;
        }
    }
}
