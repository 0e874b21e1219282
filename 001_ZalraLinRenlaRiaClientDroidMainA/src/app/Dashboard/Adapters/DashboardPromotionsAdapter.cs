/*
 * Binds an array of promotions into a RecyclerView, one row per array entry, inflated with the
 * activity's layout inflater. Each bind fills the row in place by looking up its three text views.
 * The holder keeps no view references of its own, so every bind repeats the lookups.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using System.Linq;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Home;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.Dashboard.Adapters
{
    // The active promotions of the dashboard's second page: title, renewal and what is left.
    public class DashboardPromotionsAdapter : RecyclerView.Adapter
    {
        private readonly MainActivity activity;
        private readonly GetHomeInfo.SecondPagePromo[] items;

        public DashboardPromotionsAdapter(MainActivity activity, GetHomeInfo.SecondPagePromo[] items)
        {
            this.activity = activity;
            this.items = items;
        }

        /// <summary>
        /// The constructor stores the array as given, and ItemCount reads its Length directly, so
        /// the array is expected to be non-null.
        /// </summary>
        public override int ItemCount => items.Length;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType) =>
            new Holder(activity.LayoutInflater.Inflate(Resource.Layout.dashboard_promotion_item, parent, false));

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = items[position];
            var view = holder.ItemView;
            view.FindViewById<TextView>(Resource.Id.tvPromotionTitle).Text = item.Title;
            view.FindViewById<TextView>(Resource.Id.tvPromotionRenew).Text = item.RenewDate;
            // Flattens every row of every section into one "left: right" line and joins the lines
            // with newlines; null sections or null rows count as empty. Example: rows (Dati, 5 GB)
            // and (Minuti, 100) in any sections give "Dati: 5 GB" and "Minuti: 100" on two lines.
            view.FindViewById<TextView>(Resource.Id.tvPromotionRows).Text = string.Join("\n",
                (item.Sections ?? Enumerable.Empty<GetHomeInfo.SecondPageSection>()).SelectMany(s => s.Rows ?? Enumerable.Empty<GetHomeInfo.BaseRow>()).Select(r => r.LeftLabel + ": " + r.RightLabel));
        }

        private class Holder : RecyclerView.ViewHolder
        {
            public Holder(View itemView) : base(itemView) { }
        }
    }
}
