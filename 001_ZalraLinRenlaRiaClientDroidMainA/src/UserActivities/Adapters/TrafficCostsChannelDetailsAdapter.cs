using Android.App;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Adapters
{
    /// <summary>The rows of one traffic or recharge section: four corner labels and the main pair.</summary>
    public class TrafficCostsChannelDetailsAdapter : BaseAdapter<TrafficCostsChannelSectionDetails>
    {
        readonly Activity context;
        readonly TrafficCostsChannelSectionDetails[] items;

        public TrafficCostsChannelDetailsAdapter(Activity context, TrafficCostsChannelSectionDetails[] items)
        {
            this.context = context;
            this.items = items ?? new TrafficCostsChannelSectionDetails[0];
        }

        public override int Count => items.Length;

        public override TrafficCostsChannelSectionDetails this[int position] => items[position];

        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = items[position];
            var view = convertView ?? LayoutInflater.From(context).Inflate(Resource.Layout.item_traffic_costs_channel_detail, parent, false);
            view.FindViewById<TextView>(Resource.Id.tv_top_left).Text = item.LabelTopLeft;
            view.FindViewById<TextView>(Resource.Id.tv_top_right).Text = item.LabelTopRight;
            view.FindViewById<TextView>(Resource.Id.tv_left).Text = item.LabelLeft;
            view.FindViewById<TextView>(Resource.Id.tv_right).Text = item.LabelRight;
            view.FindViewById<TextView>(Resource.Id.tv_bottom_left).Text = item.LabelBottomLeft;
            view.FindViewById<TextView>(Resource.Id.tv_bottom_right).Text = item.LabelBottomRight;
            return view;
        }
    }
}
