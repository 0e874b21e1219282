/*
 * List adapter with one traffic_costs_summary_row per TrafficCostsSummaryItem. It shows the item's
 * label, its left labels joined into one line, and its amount with currency. SetData swaps the
 * array without notifying, so the list redraws only when a refresh is requested elsewhere. A
 * recycled row is reused when there is one.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Adapters
{
    // One row per section of the traffic and costs summary: label, counts and amount.
    public class TrafficCostsSummaryAdapter : BaseAdapter<TrafficCostsSummaryItem>
    {
        Activity activity;
        TrafficCostsSummaryItem[] items;

        public TrafficCostsSummaryAdapter(Activity activity, TrafficCostsSummaryItem[] items)
        {
            this.activity = activity;
            this.items = items;
        }

        public override int Count => items.Length;

        public override TrafficCostsSummaryItem this[int position] => items[position];

        public override long GetItemId(int position) => position;

        public void SetData(TrafficCostsSummaryItem[] elements) => items = elements;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView ?? activity.LayoutInflater.Inflate(Resource.Layout.traffic_costs_summary_row, null);
            var item = items[position];
            view.FindViewById<TextView>(Resource.Id.tvSummaryLabel).Text = item.Label;
            // The left labels are joined with " - ": ["3 calls", "12 min"] gives "3 calls - 12
            // min". A null array gives an empty text.
            view.FindViewById<TextView>(Resource.Id.tvSummaryLeft).Text = string.Join(" - ", item.LeftLabel ?? new string[0]);
            // A null RightLabel leaves the text empty. Otherwise value and currency are joined by
            // a space and trimmed, so Value 12.5 with a null Currency gives "12.5" instead of
            // "12.5 ".
            view.FindViewById<TextView>(Resource.Id.tvSummaryRight).Text = item.RightLabel == null ? "" : $"{item.RightLabel.Value} {item.RightLabel.Currency}".Trim();
            return view;
        }
    }
}
