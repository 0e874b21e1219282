/*
 * Binds promotions to cards whose button calls the constructor's onClick with that card's
 * promotion and the adapter's phone number. The promotions are copied into an array once, so later
 * changes to the source sequence do not show. The button text is the same on every card.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Adapters
{
    // Cards of the available promotions: title, description, cost and the button that hands the promotion on.
    public class PromotionGenericAdapter : RecyclerView.Adapter
    {
        private readonly BaseUserActivity mActivity;
        private readonly AvailablePromotionDto[] mPromotions;
        private readonly string mPhoneNumber;
        private readonly string mButtonText;
        private readonly Action<AvailablePromotionDto, string> mOnClick;

        public PromotionGenericAdapter(BaseUserActivity activity, IEnumerable<AvailablePromotionDto> promotions, string phoneNumber, string buttonText, int cardWidth, Action<AvailablePromotionDto, string> onClick)
        {
            mActivity = activity;
            // A null sequence gives no cards rather than a failure in ItemCount.
            mPromotions = promotions?.ToArray() ?? new AvailablePromotionDto[0];
            mPhoneNumber = phoneNumber;
            mButtonText = buttonText;
            mOnClick = onClick;
        }

        public override int ItemCount => mPromotions.Length;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            return new PromotionCardHolder(LayoutInflater.From(mActivity).Inflate(Resource.Layout.item_available_promotion, parent, false));
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var card = (PromotionCardHolder)holder;
            var promotion = mPromotions[position];
            card.Title.Text = promotion.Title;
            // The description is HTML and is shown as formatted text.
            card.Description.TextFormatted = GeneralTools.FromHtml(promotion.Description);
            // A missing Cost leaves the label empty. Otherwise value and currency are joined with
            // no space, so value 5 and currency "€" give "5€".
            card.Cost.Text = promotion.Cost == null ? "" : promotion.Cost.Value + promotion.Cost.Currency;
            card.Activate.Text = mButtonText;
            // Holders are reused for other positions, so the handler from the previous bind is
            // removed before the new one is added. Without this, one tap would fire the callback
            // once for every promotion the card has shown.
            if (card.ActivateHandler != null)
                card.Activate.Click -= card.ActivateHandler;
            // The lambda captures this bind's promotion, not the position, so it stays correct
            // until the holder is bound again.
            card.ActivateHandler = (sender, e) => mOnClick?.Invoke(promotion, mPhoneNumber);
            card.Activate.Click += card.ActivateHandler;
        }

        class PromotionCardHolder : RecyclerView.ViewHolder
        {
            public readonly TextView Title, Description, Cost;
            public readonly Button Activate;
            /// <summary>
            /// This keeps the handler currently attached to Activate, so the next bind can detach
            /// exactly that one.
            /// </summary>
            public EventHandler ActivateHandler;

            public PromotionCardHolder(View itemView) : base(itemView)
            {
                Title = itemView.FindViewById<TextView>(Resource.Id.tvAvailablePromotionTitle);
                Description = itemView.FindViewById<TextView>(Resource.Id.tvAvailablePromotionDescription);
                Cost = itemView.FindViewById<TextView>(Resource.Id.tvAvailablePromotionCost);
                Activate = itemView.FindViewById<Button>(Resource.Id.btnAvailablePromotionActivate);
            }
        }
    }
}
