/*
 * Feeds balance elements to an Android list, one row per element with its description and its
 * amount followed by the currency. A null source becomes an empty array, so Count is 0 instead of
 * throwing.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;
using System.Linq;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs.Adapters
{
    // The credit items of a SIM after the main credit: label and amount.
    public class SimCreditDetailListAdapter : BaseAdapter<BalanceElement>
    {
        private readonly Activity context;
        private BalanceElement[] items;

        public SimCreditDetailListAdapter(Activity context, IEnumerable<BalanceElement> items)
        {
            this.context = context;
            SetData(items?.ToArray());
        }

        public void SetData(BalanceElement[] items) => this.items = items ?? new BalanceElement[0];

        public override int Count => items.Length;

        public override BalanceElement this[int position] => items[position];

        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // A recycled row is reused when one is given. Both texts are set again every time, so
            // no stale values stay on screen.
            var view = convertView ?? context.LayoutInflater.Inflate(Resource.Layout.sim_credit_detail_item, null);
            view.FindViewById<TextView>(Resource.Id.tvCreditLabel).Text = items[position].Description;
            // For example, AmountValue 10 and AmountCurrency "EUR" give "10 EUR". A null part
            // leaves only the space.
            view.FindViewById<TextView>(Resource.Id.tvCreditAmount).Text = items[position].AmountValue + " " + items[position].AmountCurrency;
            return view;
        }
    }
}
