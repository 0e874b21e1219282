/*
 * RecyclerView adapter over TrafficCostsChannelSection items. Each is bound to a
 * TrafficCostsChannelSectionHolder together with the activity and the hasNoCost flag. SetItems and
 * SetHasNoCost only replace the stored values and notify nothing, so rows change only when bound
 * again.
 */
using Android.App;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UsersActivities.Holders;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Adapters
{
    // The sections (one per day or month) of a channel's traffic or of the recharge history.
    public class TrafficCostsChannelSectionAdapter : RecyclerView.Adapter
    {
        Activity activity;
        TrafficCostsChannelSection[] items;
        /// <summary>
        /// One flag shared by every row; it is passed to each holder on bind.
        /// </summary>
        bool hasNoCost;

        public TrafficCostsChannelSectionAdapter(Activity activity, TrafficCostsChannelSection[] items, bool hasNoCost)
        {
            this.activity = activity;
            this.items = items;
            this.hasNoCost = hasNoCost;
        }

        public override int ItemCount => items.Length;

        public void SetItems(TrafficCostsChannelSection[] sections) => items = sections;

        public void SetHasNoCost(bool value) => hasNoCost = value;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
            => new TrafficCostsChannelSectionHolder(activity.LayoutInflater.Inflate(Resource.Layout.traffic_costs_channel_section_row, parent, false));

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
            => ((TrafficCostsChannelSectionHolder)holder).RefreshData(items[position], activity, hasNoCost);
    }
}
