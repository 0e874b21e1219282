/*
 * Combines two child fragments, a number selector and an amount list, with a bar-code button. The
 * button's enabled state is set through SetIsPhoneNumberInserted and SetIsAmountSelected, and both
 * children are given this fragment. Pressing the button checks both inputs again, asks the server
 * for a cash-desk bar code, and shows its four labels in the text view. The PIN button instead
 * replaces the whole main container with the PIN top-up fragment.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Others;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Tabs.Single.Pin;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Exceptions;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Tabs.MyRicarica
{
    /// <summary>Top-up paid at the cash desk: the number, the amount, then the bar code to show there; or a PIN top-up.</summary>
    public class RechargeInCassaFragment : BaseRenlaRiaFragment
    {
        public bool isCallbackFromPhoneBook;

        MainActivity mActivity;
        RechargeNumberSelectorFragment numberSelector;
        RechargeInCassaAmountsFragment amountsFragment;
        Button btnBarCode;
        TextView tvBarCode;

        public static RechargeInCassaFragment NewInstance(MainActivity activity)
        {
            return new RechargeInCassaFragment { mActivity = activity };
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_recharge_in_cassa, container, false);
            btnBarCode = view.FindViewById<Button>(Resource.Id.rechargeInCassa_btn_barcode);
            tvBarCode = view.FindViewById<TextView>(Resource.Id.rechargeInCassa_tv_barcode);
            // The button starts disabled until a number and an amount are both in place.
            btnBarCode.Enabled = false;
            btnBarCode.Click += async (sender, e) =>
            {
                // Both inputs are checked again at click time, and a missing one returns without
                // any message.
                if (!numberSelector.TryGetPhoneNumber(out var phoneNumber) || amountsFragment.GetSelected() == null)
                    return;
                Utility.ShowLoader(true, Activity, "", "RechargeInCassaFragment");
                // Errors go to the shared exception processor instead of leaving the async
                // handler. The finally block hides the loader whether the call returns a code,
                // returns null or throws.
                try
                {
                    var code = await RechargeAmountLogic.Instance.CreateCashDeskBarCode(amountsFragment.GetSelected().Value, phoneNumber);
                    // A null code clears and hides the text. Otherwise the description, url,
                    // expiry and notes each take one line.
                    tvBarCode.Text = code == null ? "" : $"{code.LabelDescrizione}\n{code.Url}\n{code.LabelScadenza}\n{code.LabelNote}";
                    tvBarCode.Visibility = code == null ? ViewStates.Gone : ViewStates.Visible;
                }
                catch (Exception ex)
                {
                    ExceptionProvider.Instance.ProcessServerExpection(ex);
                }
                finally
                {
                    Utility.ShowLoader(false, Activity, "", "RechargeInCassaFragment");
                }
            };
            view.FindViewById<Button>(Resource.Id.rechargeInCassa_btn_pin).Click += (sender, e) =>
                Activity.SupportFragmentManager.BeginTransaction().Replace(Resource.Id.main_container, RechargePinFragment.NewInstance()).Commit();
            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // The children are created here, after OnCreateView, so the fields the button handler
            // reads are set only once the view exists. The number selector starts from the
            // currently selected SIM.
            numberSelector = RechargeNumberSelectorFragment.NewInstance(UserSimLogic.Instance.SelectedSim, this);
            // The activity given to NewInstance is used first, and the hosting activity is the
            // fallback when none was given.
            amountsFragment = RechargeInCassaAmountsFragment.NewInstance(mActivity ?? Activity as MainActivity, this);
            ChildFragmentManager.BeginTransaction()
                .Replace(Resource.Id.rechargeInCassa_fl_number_selector, numberSelector)
                .Replace(Resource.Id.rechargeInCassa_fl_amounts, amountsFragment).Commit();
        }

        public void DeleteLastClickedAmount()
        {
            amountsFragment?.DeleteLastClickedAmount();
            SetIsAmountSelected(false);
        }

        public void SetIsPhoneNumberInserted(bool flag)
        {
            // The null check lets this run before the view exists. The button is enabled only when
            // a number is inserted and an amount is already selected. Example: flag true with no
            // amount leaves it disabled.
            if (btnBarCode != null)
                btnBarCode.Enabled = flag && amountsFragment?.GetSelected() != null;
        }

        public void SetIsAmountSelected(bool flag)
        {
            // Any change of amount hides a bar code shown for the previous amount.
            btnBarCode.Enabled = flag;
            tvBarCode.Visibility = ViewStates.Gone;
        }
    }
}
