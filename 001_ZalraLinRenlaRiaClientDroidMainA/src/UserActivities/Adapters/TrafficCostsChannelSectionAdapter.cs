using Android.App;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UsersActivities.Holders;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Adapters
{
    /// <summary>Sections (a title and its detail rows) of the traffic and recharge lists.</summary>
    public class TrafficCostsChannelSectionAdapter : RecyclerView.Adapter
    {
        readonly Activity context;
        bool hasNoCost;
        TrafficCostsChannelSection[] items;

        public TrafficCostsChannelSectionAdapter(Activity context, TrafficCostsChannelSection[] items, bool hasNoCost)
        {
            this.context = context;
            this.items = items;
            this.hasNoCost = hasNoCost;
        }

        public override int ItemCount => items.Length;

        public void SetItems(TrafficCostsChannelSection[] items)
        {
            this.items = items;
        }

        public void SetHasNoCost(bool value) => hasNoCost = value;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            return new TrafficCostsChannelSectionHolder(LayoutInflater.From(context).Inflate(Resource.Layout.item_traffic_costs_channel_section, parent, false));
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            (holder as TrafficCostsChannelSectionHolder).RefreshData(items[position], context, hasNoCost);
        }
    }
}
