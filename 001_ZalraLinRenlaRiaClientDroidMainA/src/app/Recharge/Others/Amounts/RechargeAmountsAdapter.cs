/*
 * Adapts an array of recharge amounts to list rows using the view-holder pattern. GetView inflates
 * a row the first time and keeps a holder with the row's container and label in the view's Tag. A
 * recycled row reuses that holder and gets the new item. Count and the indexer read the current
 * array, which SetItems replaces as a whole. After layout, each label is resized to a square as
 * wide as its container.
 */
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Models;
using Java.Lang;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Others.Amounts
{
    /// <summary>
    /// Caches a row's container and label views together with the amount the row currently shows.
    /// It derives from Java.Lang.Object so it can be stored in a View's Tag.
    /// </summary>
    public class RechargeAmountHolder : Java.Lang.Object
    {
        RechargeAmount data;
        public LinearLayout container;
        public TextView label;

        public RechargeAmount Data { get { return data; } }

        public RechargeAmountHolder(RechargeAmount data)
        {
            this.data = data;
        }

        public void SetData(RechargeAmount data)
        {
            this.data = data;
        }
    }

    public class RechargeAmountsAdapter : BaseAdapter<RechargeAmount>
    {
        #region Private fields

        Android.App.Activity context;
        RechargeAmount[] items;

        #endregion

        #region Properties

        public override int Count
        {
            get { return items.Length; }
        }

        public override RechargeAmount this[int position]
        {
            get { return items[position]; }
        }

        #endregion

        public RechargeAmountsAdapter(Android.App.Activity context)
        {
            this.context = context;
            // Starting with an empty array keeps Count at 0 before SetItems, so the list can bind
            // safely.
            this.items = new RechargeAmount[] { };
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            RechargeAmountHolder holder;
            var view = convertView;
            var data = items[position];

            if (view == null)
            {
                view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.layout_recharge_amounts_selector_row, parent, false);
                holder = new RechargeAmountHolder(data);
                holder.container = view.FindViewById<LinearLayout>(Resource.Id.llAmountsContainer);
                holder.label = view.FindViewById<TextView>(Resource.Id.lblAmount);
            }
            else
            {
                // A recycled row always carries the holder stored at the end of this method, so
                // the cast finds the cached views.
                holder = view.Tag as RechargeAmountHolder;
                holder.SetData(data);
            }

            // Setto i dati della view
            holder.label.Text = $"{data.AmountValue}{data.AmountCurrency}";
            // Once layout is done, the label becomes a square with the container's width on both
            // sides. A container 200 px wide gives a 200×200 label.
            holder.label.ViewTreeObserver.GlobalLayout += (sender, e) =>
            {
                holder.label.LayoutParameters = new LinearLayout.LayoutParams(holder.container.Width, holder.container.Width);
            };

            view.Tag = holder;
            return view;
        }

        /// <summary>
        /// Replaces the array by reference and does not refresh the list. The new rows appear after
        /// NotifyDataSetChanged.
        /// </summary>
        public void SetItems(RechargeAmount[] items)
        {
            this.items = items;
        }
    }
}
