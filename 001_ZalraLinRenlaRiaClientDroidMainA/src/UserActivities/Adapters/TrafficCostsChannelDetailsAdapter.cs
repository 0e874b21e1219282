/*
 * List adapter that draws each TrafficCostsChannelSectionDetails into a
 * traffic_costs_channel_detail_row. The six label fields go, by position, into six text views from
 * top-left to bottom-right. A recycled row is reused when there is one. The array is fixed at
 * construction and must not be null, since Count reads its Length.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Adapters
{
    // The entries of one section: the six labels of each traffic event or recharge.
    public class TrafficCostsChannelDetailsAdapter : BaseAdapter<TrafficCostsChannelSectionDetails>
    {
        Activity activity;
        TrafficCostsChannelSectionDetails[] items;

        public TrafficCostsChannelDetailsAdapter(Activity activity, TrafficCostsChannelSectionDetails[] items)
        {
            this.activity = activity;
            this.items = items;
        }

        public override int Count => items.Length;

        public override TrafficCostsChannelSectionDetails this[int position] => items[position];

        /// <summary>
        /// The position doubles as the id; items carry no id of their own.
        /// </summary>
        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView ?? activity.LayoutInflater.Inflate(Resource.Layout.traffic_costs_channel_detail_row, null);
            var item = items[position];
            // All six fields are written on every call, so a reused row keeps nothing from the
            // item it showed before.
            view.FindViewById<TextView>(Resource.Id.tvTopLeft).Text = item.LabelTopLeft;
            view.FindViewById<TextView>(Resource.Id.tvTopRight).Text = item.LabelTopRight;
            view.FindViewById<TextView>(Resource.Id.tvLeft).Text = item.LabelLeft;
            view.FindViewById<TextView>(Resource.Id.tvRight).Text = item.LabelRight;
            view.FindViewById<TextView>(Resource.Id.tvBottomLeft).Text = item.LabelBottomLeft;
            view.FindViewById<TextView>(Resource.Id.tvBottomRight).Text = item.LabelBottomRight;
            return view;
        }
    }
}
