/*
 * Shows one payment card as a number, an optional expiration and a fixed card image. It reads from
 * one of two sources: a RechargeCardDto set through NewInstanceDto, or a CreditCardInfo set
 * through NewInstance, SetCreditCard or RefreshData. RefreshUi draws whichever is present and
 * checks the DTO first. It runs on every resume and on each RefreshData call. A tap on the image
 * calls the optional action. With neither source set, the views stay as inflated, which gives an
 * empty page.
 */
using System;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.ViewPager.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Models.Interfaces;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Others.CreditCard
{
    public class CreditCardFragment : BaseRenlaRiaFragment
    {
        #region Private fields

        /// <summary>
        /// Card model used when no DTO is set. The pager passes null here for its trailing extra
        /// page.
        /// </summary>
        CreditCardInfo creditCard;
        /// <summary>
        /// When this DTO is set, it takes priority over creditCard in RefreshUi.
        /// </summary>
        RechargeCardDto newCreditCard;
        Action action;
        IAutomaticRechargeDelegate automaticRechargeDelegate;

        #endregion

        #region Private UI elements

        View vMainContainer;
        ImageView ivCreditCard;
        TextView tvCode;
        TextView tvExpiration;
        TextView tvExpirationLabel;

        #endregion

        #region Public methods

        /// <summary>
        /// Creates a fragment with no card and no delegate, so RefreshUi draws nothing and the
        /// layout stays empty.
        /// </summary>
        public static CreditCardFragment NewInstance()
        {
            return NewInstance(null, null);
        }

        public static CreditCardFragment NewInstance(CreditCardInfo creditCard, IAutomaticRechargeDelegate automaticRechargeDelegate)
        {
            return new CreditCardFragment() { creditCard = creditCard, 
                automaticRechargeDelegate= automaticRechargeDelegate };
        }

        public static CreditCardFragment NewInstanceDto(RechargeCardDto creditCard)
        {
            return new CreditCardFragment() { newCreditCard = creditCard};
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View rootView = inflater.Inflate(Resource.Layout.fragment_payment_cardinfo, container, false);

            vMainContainer = rootView.FindViewById<View>(Resource.Id.vMainContainer);
            // After each layout pass the container takes the card image's height, so its size
            // follows the image. ivCreditCard is assigned a few lines below, but this handler only
            // runs after layout, when the field is already set.
            vMainContainer.ViewTreeObserver.GlobalLayout += (sender, e) =>
            {
                var layoutParams = vMainContainer.LayoutParameters;
                
                // LayoutParameters can be null before the container is attached to a parent, so
                // the resize is skipped then.
                if (layoutParams != null)
                {
                    layoutParams.Height = ivCreditCard.Height;
                    vMainContainer.LayoutParameters = layoutParams;
                }
            };
            ivCreditCard = rootView.FindViewById<ImageView>(Resource.Id.ivCreditCard);
            ivCreditCard.Click += (sender, e) =>
            {
                action?.Invoke();
            };
            tvCode = rootView.FindViewById<TextView>(Resource.Id.tvCode);
            tvExpiration = rootView.FindViewById<TextView>(Resource.Id.tvExpiration);
            tvExpirationLabel = rootView.FindViewById<TextView>(Resource.Id.tvExpirationLabel);

            return rootView;
        }

        public override void OnResume()
        {
            base.OnResume();
            RefreshUi();
        }

        /// <summary>
        /// Swaps the card and redraws at once. The view must already exist, because RefreshUi
        /// writes straight into the text and image views.
        /// </summary>
        public void RefreshData(CreditCardInfo creditCard)
        {
            SetCreditCard(creditCard);
            RefreshUi();
        }

        public void SetCreditCard(CreditCardInfo creditCard)
        {
            this.creditCard = creditCard;
        }

        public CreditCardInfo GetCreditCard()
        {
            return creditCard;
        }

        #endregion

        #region Private methods

        void RefreshUi()
        {
            // The DTO branch returns early, so a CreditCardInfo set on the same fragment is never
            // drawn.
            if (newCreditCard != null)
            {
                // Uses the host Activity to post to the UI thread, so the fragment must be
                // attached when this runs.
                Activity.RunOnUiThread(() =>
                {
                    tvCode.Text = newCreditCard.NumeroCarta;
                    // An empty or null expiration hides its label and blanks the text, so a reused
                    // view shows no old value.
                    tvExpirationLabel.Visibility = !String.IsNullOrEmpty(newCreditCard.Scadenza) ? ViewStates.Visible : ViewStates.Gone;
                    tvExpiration.Text = String.IsNullOrEmpty(newCreditCard.Scadenza) ? "" : newCreditCard.Scadenza;
                    ivCreditCard.SetImageResource(Resource.Drawable.imgcarta);

                    action = null;
                });                
                return;
            }

            // Reached only when no DTO is set, and draws the CreditCardInfo the same way as the
            // DTO branch.
            if (creditCard != null)
            {
                Activity.RunOnUiThread(() =>
                {
                    tvCode.Text = creditCard.Code;
                    tvExpirationLabel.Visibility = !String.IsNullOrEmpty(creditCard.Expiration) ? ViewStates.Visible : ViewStates.Gone;
                    tvExpiration.Text = String.IsNullOrEmpty(creditCard.Expiration) ? "" : creditCard.Expiration;
                    ivCreditCard.SetImageResource(Resource.Drawable.imgcarta);

                    action = null;
                });
                return;
            }
        }

        #endregion
    }
}
