using Android.App;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Common.Functionality.Recharge.Tabs.Single.Success.MVP;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Adapters
{
    /// <summary>
    /// Promotions shown after a top-up. Tapping a row opens either the automatic top-up or that
    /// offer's detail.
    /// </summary>
    public class RechargeCompletedAdapter : BaseAdapter<AdvertisingPromotionElementDto>
    {
        readonly Activity context;
        readonly AdvertisingPromotionElementDto[] items;
        readonly IRechargeSuccessPresenter presenter;
        readonly bool isAutomaticRecharge;

        public RechargeCompletedAdapter(Activity context, AdvertisingPromotionElementDto[] items, IRechargeSuccessPresenter presenter, string phoneNumber, bool isAutomaticRecharge)
        {
            this.context = context;
            this.items = items ?? new AdvertisingPromotionElementDto[0];
            this.presenter = presenter;
            this.isAutomaticRecharge = isAutomaticRecharge;
        }

        public override int Count => items.Length;

        public override AdvertisingPromotionElementDto this[int position] => items[position];

        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = items[position];
            var view = convertView;
            if (view == null)
            {
                view = LayoutInflater.From(context).Inflate(Resource.Layout.item_recharge_completed, parent, false);
                // The handler is attached only when a row is first inflated. It reads the position
                // from Tag at click time, so a recycled row opens the item it now shows.
                view.Click += (sender, e) =>
                {
                    var clickedItem = items[(int)((View)sender).Tag];
                    // For an automatic top-up every row leads to the same place, whatever item was
                    // tapped.
                    if (isAutomaticRecharge)
                        presenter.GoToAutomaticRecharge();
                    else
                        presenter.GoToOfferDetail(clickedItem);
                };
            }
            // Tag must be refreshed on every bind, not only on inflation, for the click handler
            // above.
            view.Tag = position;
            view.FindViewById<TextView>(Resource.Id.itemRechargeCompleted_tv_title).Text = item?.Title;
            view.FindViewById<TextView>(Resource.Id.itemRechargeCompleted_tv_description).Text = item?.Description;
            return view;
        }
    }
}
