/*
 * Backs a renewal list with a private array of promotions. Each row shows the promotion's title
 * and cost, and its button opens a confirmation dialog for that promotion and the adapter's SIM.
 * The dialog's completion calls the onRenewed callback passed in. The constructor copies the list,
 * and SetData swaps in a new array, turning null into an empty one.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs.Adapters
{
    // The promotions that can be renewed now, each with its renewal cost and the button that asks to confirm the renewal.
    public class PromotionRenewSelectionAdapter : BaseAdapter<ActivePromotionDto>
    {
        private readonly BaseRenlaRiaActivity mContext;
        private readonly UserSim mUserSim;
        private readonly Action mOnRenewed;
        /// <summary>
        /// SetData only replaces this array; nothing here raises a change notification.
        /// </summary>
        private ActivePromotionDto[] mItems;

        public PromotionRenewSelectionAdapter(BaseRenlaRiaActivity context, UserSim userSim, List<ActivePromotionDto> items, Action onRenewed)
        {
            mContext = context;
            mUserSim = userSim;
            // ToArray copies the list, so later changes to the caller's list don't reach the
            // adapter. A null list throws here.
            mItems = items.ToArray();
            mOnRenewed = onRenewed;
        }

        public override int Count => mItems.Length;

        public override ActivePromotionDto this[int position] => mItems[position];

        public override long GetItemId(int position) => position;

        public void SetData(ActivePromotionDto[] items) => mItems = items ?? new ActivePromotionDto[0];

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var promotion = mItems[position];
            // A fresh row is inflated on every call and convertView is not used, so each button
            // gets exactly one Click handler.
            var view = mContext.LayoutInflater.Inflate(Resource.Layout.item_promotion_renew_selection, null);
            view.FindViewById<TextView>(Resource.Id.tvPromotionRenewTitle).Text = promotion.Title;
            // Value and currency are joined with no space, so Value 5 and Currency "EUR" show
            // "5EUR". When Cost is null, both parts are null and the text is empty.
            view.FindViewById<TextView>(Resource.Id.tvPromotionRenewCost).Text = promotion.Cost?.Value + promotion.Cost?.Currency;
            // The lambda captures this row's promotion. The dialog's callback wraps mOnRenewed, so
            // a null callback is simply skipped.
            view.FindViewById<Button>(Resource.Id.btnPromotionRenew).Click += (sender, e) =>
                PromotionRenewConfirmationDialog.Create(mContext, mUserSim, promotion, () => mOnRenewed?.Invoke())
                    .Show(mContext.SupportFragmentManager, PromotionRenewConfirmationDialog.DialogTag);
            return view;
        }
    }
}
