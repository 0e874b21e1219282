/*
 * Shows one credit card as an image with owner name, code and expiry. With no card, it shows a
 * placeholder image instead, and tapping it asks the server for a registration URL and opens
 * CartaSiRegisterActivity for a result. The card is set at creation, or later through
 * SetCreditCard or RefreshData. RefreshUi runs on each resume and each RefreshData, and picks the
 * mode by swapping both the image and the tap action.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Shared.Common.Models;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Exceptions;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments
{
    public class CreditCardFragment : BaseRenlaRiaFragment
    {
        /// <summary>
        /// Null means no card, which makes RefreshUi switch the fragment into its registration
        /// mode.
        /// </summary>
        private CreditCardInfo creditCard;

        /// <summary>
        /// Set only by RefreshUi: null while a card is shown, otherwise the registration request.
        /// The image click handler runs whatever is stored here at tap time.
        /// </summary>
        Action action;

        private View vMainContainer;

        private ImageView ivCreditCard;
        private TextView tvCode;
        private TextView tvExpiration;
        private TextView tvOwnerName;

        public static CreditCardFragment NewInstance()
        {
            return NewInstance(null);
        }

        /// <summary>
        /// The card is kept only in a field, not in the fragment's arguments Bundle.
        /// </summary>
        public static CreditCardFragment NewInstance(CreditCardInfo creditCard)
        {
            return new CreditCardFragment {
                creditCard = creditCard
            };
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View v = inflater.Inflate(Resource.Layout.fragment_creditcard, container, false);

            vMainContainer = v.FindViewById<View>(Resource.Id.mainContainer);
            // Keeps the container exactly as tall as the card image on every layout pass. The
            // handler reads ivCreditCard only when layout happens, after the assignment below has
            // run.
            vMainContainer.ViewTreeObserver.GlobalLayout += (object sender, EventArgs e) =>
            {
                var param = vMainContainer.LayoutParameters;
                if (param != null)
                {
                    param.Height = ivCreditCard.Height;
                    vMainContainer.LayoutParameters = param;
                }
            };

            ivCreditCard = v.FindViewById<ImageView>(Resource.Id.ivCreditCard);
            ivCreditCard.Click += (object sender, EventArgs e) =>
            {
                if(action != null)
                {
                    action();
                }
            };

            tvCode = v.FindViewById<TextView>(Resource.Id.tvCode);
            tvExpiration = v.FindViewById<TextView>(Resource.Id.tvExpiration);
            tvOwnerName = v.FindViewById<TextView>(Resource.Id.tvOwnerName);

            return v;
        }

        public override void OnResume()
        {
            base.OnResume();
            RefreshUi();
        }

        /// <summary>
        /// Sets the card and redraws at once, whereas SetCreditCard alone shows only on the next
        /// OnResume.
        /// </summary>
        public void RefreshData(CreditCardInfo creditCard)
        {
            SetCreditCard(creditCard);
            RefreshUi();
        }

        public void SetCreditCard(CreditCardInfo creditCard) => this.creditCard = creditCard;

        public CreditCardInfo GetCreditCard() => creditCard;

        private void RefreshUi()
        {
            // Both branches post to the UI thread, so callers on any thread work, but the fragment
            // must be attached to an Activity.
            if(creditCard != null)
            {
                Activity.RunOnUiThread(() => {
                    tvOwnerName.Text = creditCard.Accountholder;
                    tvCode.Text = creditCard.Code;
                    tvExpiration.Text = creditCard.Expiration;

                    ivCreditCard.SetImageResource(Resource.Drawable.Cc_001);

                    this.action = null;
                });
            }
            else
            {
                Activity.RunOnUiThread(() => {
                    ivCreditCard.SetImageResource(Resource.Drawable.Cc_002);
                    // Each tap shows a progress dialog and requests the URL. The finally below
                    // cancels the dialog whether the request and the launch succeed or throw.
                    this.action = () => {
                        var dialog = MyProgressDialog.CreateSimple(Activity);

                        RenlaRiaServices
                            .GetCreditCardRegisterUrl()
                            .ContinueWith(arg =>
                            {
                                try
                                {
                                    // Result rethrows a failed request's error, which sends it to
                                    // the catch branch.
                                    var response = arg.Result;

                                    var intent = new Intent(Activity, typeof(CartaSiRegisterActivity));
                                    intent.PutExtra("carta_si_url", response.Url);
                                    // Request code 2 identifies this launch when the result
                                    // returns to the activity.
                                    Activity.StartActivityForResult(intent, 2);
                                }
                                catch (Exception ex)
                                {
                                    Activity.RunOnUiThread(() => {
                                        ExceptionProvider.Instance.ProcessServerExpection(ex);
                                    });
                                }
                                finally
                                {
                                    dialog.Cancel();
                                }
                            });
                    };
                });
            }
        }
    }
}
