/*
 * Final step of a top-up configuration flow: it embeds a CreditCardFragment showing the host
 * activity's card and closes the activity on Continue. The child is created once in OnCreate and
 * placed into creditCardContainer on each view creation. Whenever the page becomes visible, the
 * card is read from the host, which must implement ITopUpConfigurationActivity, and pushed into
 * the child.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Interfaces;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Others.CreditCard;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments
{
    public class TopUpConfigAssocCompletedFragment : ProgressChildFragment
    {
        private CreditCardFragment creditCardFragment;

        private Button btnContinue;

        public override bool UserVisibleHint
        {
            get { return base.UserVisibleHint; }
            set
            {
                base.UserVisibleHint = value;
                if (value)
                {
                    SetCreditCard((Activity as ITopUpConfigurationActivity).GetCreditCard());
                }
            }
        }
        
        public static TopUpConfigAssocCompletedFragment NewInstance()
        {
            return new TopUpConfigAssocCompletedFragment();
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Created here rather than in OnCreateView, so the same instance and its card survive
            // view recreation.
            creditCardFragment = CreditCardFragment.NewInstance();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View v = inflater.Inflate(Resource.Layout.fragment_topup_config_assoc_end, container, false);

            btnContinue = v.FindViewById<Button>(Resource.Id.btnContinue);
            btnContinue.Click += btnContinue_Click;

            AddCreditCard();

            return v;
        }

        private void btnContinue_Click(object sender, EventArgs e)
        {
            Activity.Finish();
        }

        private void AddCreditCard()
        {
            // Commit is asynchronous, so the child's views may not exist yet when OnCreateView
            // returns.
            FragmentManager
                .BeginTransaction()
                .Replace(Resource.Id.creditCardContainer, creditCardFragment)
                .Commit();
        }

        /// <summary>
        /// Forwards to RefreshData so the card shows at once. OnCreate must already have run, so
        /// that creditCardFragment exists.
        /// </summary>
        public void SetCreditCard(CreditCardInfo creditCard) => creditCardFragment.RefreshData(creditCard);
    }
}
