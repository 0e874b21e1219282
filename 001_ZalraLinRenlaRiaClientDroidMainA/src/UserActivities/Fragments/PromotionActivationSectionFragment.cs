/*
 * Shows a promotion's cost and a button that opens PromotionActivationDialog for that promotion
 * and SIM. NewInstance stores the activity, promotion and SIM in fields. OnCreateView finds the
 * cost label, wires the button and fills the label through SetData. SetData is public, so it can
 * also be called later to swap the promotion.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments
{
    // Cost of a promotion and the button that opens its activation dialog.
    public class PromotionActivationSectionFragment : BaseRenlaRiaFragment
    {
        private Activity mActivity;
        private AvailablePromotionDto mPromotion;
        private UserSim mUserSim;
        private TextView tvCost;

        public static PromotionActivationSectionFragment NewInstance(Activity activity, AvailablePromotionDto promotion, UserSim userSim)
        {
            // The values live only in fields of this instance; nothing is put in the fragment's
            // arguments.
            return new PromotionActivationSectionFragment { mActivity = activity, mPromotion = promotion, mUserSim = userSim };
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_promotion_activation_section, container, false);
            tvCost = view.FindViewById<TextView>(Resource.Id.tvPromotionActivationCost);
            // The dialog is shown on the host's support fragment manager, so mActivity must be a
            // FragmentActivity. It receives mPromotion as it stands at click time, so a later
            // SetData changes what gets activated.
            view.FindViewById<Button>(Resource.Id.btnPromotionActivationSection).Click += (sender, e) =>
                PromotionActivationDialog.NewInstance(mActivity, mPromotion, mUserSim).Show(((AndroidX.Fragment.App.FragmentActivity)mActivity).SupportFragmentManager, PromotionActivationDialog.DialogTag);
            SetData(mPromotion);
            return view;
        }

        public void SetData(AvailablePromotionDto promotion)
        {
            mPromotion = promotion;
            // Before OnCreateView, tvCost is null, so SetData only stores the promotion, and the
            // view picks it up when it is created. A promotion without Cost leaves the label as it
            // is.
            if (tvCost != null && promotion?.Cost != null)
            {
                // Value and Currency are joined with no separator; for example, a value 5 and
                // currency "€" show "5€".
                tvCost.Text = promotion.Cost.Value + promotion.Cost.Currency;
            }
        }
    }
}
