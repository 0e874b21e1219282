/*
 * List adapter over the add-ons passed in, with a null array taken as empty. Each row shows the
 * quantity label, the cost, and a checkbox ticked only for the item equal to SelectedAddOn; the
 * row's enabled state follows the item. SetSelectedAddOn only stores the choice, so the ticks
 * change when rows are next drawn.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Adapters
{
    // The add-ons of a channel that can be bought, with the one chosen marked.
    public class PromotionAddOnsActivationAdapter : BaseAdapter<AvailableAddOnDto>
    {
        private readonly Activity mContext;
        private readonly AvailableAddOnDto[] mItems;

        public AvailableAddOnDto SelectedAddOn { get; private set; }

        public PromotionAddOnsActivationAdapter(Activity context, AvailableAddOnDto[] items)
        {
            mContext = context;
            mItems = items ?? new AvailableAddOnDto[0];
        }

        public override int Count => mItems.Length;

        public override AvailableAddOnDto this[int position] => mItems[position];

        public override long GetItemId(int position) => position;

        public void SetSelectedAddOn(AvailableAddOnDto addOn) => SelectedAddOn = addOn;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = mItems[position];
            // A recycled row is reused; otherwise a new one is inflated without a parent.
            var view = convertView ?? mContext.LayoutInflater.Inflate(Resource.Layout.item_addon_activation, null);
            view.FindViewById<TextView>(Resource.Id.tvAddonQuantity).Text = item.QuantityLabel;
            // Value and currency are concatenated with no space between them. A null Cost gives an
            // empty text.
            view.FindViewById<TextView>(Resource.Id.tvAddonCost).Text = item.Cost?.Value + item.Cost?.Currency;
            // Uses == against SelectedAddOn. While nothing is selected, no row is ticked.
            view.FindViewById<CheckBox>(Resource.Id.cbAddonSelected).Checked = item == SelectedAddOn;
            view.Enabled = item.IsEnabled;
            return view;
        }
    }
}
