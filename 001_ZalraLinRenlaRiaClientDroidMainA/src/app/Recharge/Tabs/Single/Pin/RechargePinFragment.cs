/*
 * Tops up a phone line with the PIN of a prepaid card. The layout is inflated in OnCreateView, and
 * the child number selector is placed in OnViewCreated. On confirm, the selector must return a
 * number and the PIN field must not be blank. Then a loader is shown,
 * RechargeLogic.ExecPinRecharge runs with the trimmed PIN, and a RechargeCompletedDialog shows the
 * result. Server errors go to ExceptionProvider, and the loader is hidden on both paths.
 * SetIsPhoneNumberInserted lets code outside this fragment enable or disable confirm; the selector
 * is given this fragment when it is created.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Others;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Tabs.Single.Payment.Dialog;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Handlers;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Exceptions;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Tabs.Single.Pin
{
    /// <summary>Top-up with the PIN of a prepaid card (RechargeLogic.ExecPinRecharge).</summary>
    public class RechargePinFragment : BaseRenlaRiaFragment
    {
        RechargeNumberSelectorFragment numberSelector;
        EditText etPin;
        Button btnConfirm;

        public static RechargePinFragment NewInstance()
        {
            return new RechargePinFragment();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_recharge_pin, container, false);
            etPin = view.FindViewById<EditText>(Resource.Id.rechargePin_et_pin);
            btnConfirm = view.FindViewById<Button>(Resource.Id.rechargePin_btn_confirm);
            // The handler reads numberSelector, which is set only in OnViewCreated. That runs
            // after OnCreateView, so it is in place before any click.
            btnConfirm.Click += async (sender, e) =>
            {
                // If no number is available the click just stops here. This handler shows no
                // message for that case.
                if (!numberSelector.TryGetPhoneNumber(out var phoneNumber))
                    return;
                if (string.IsNullOrWhiteSpace(etPin.Text))
                {
                    ToastHandler.ShowToast(Resource.String.recharge_error_insert_pin, ToastLength.Short);
                    return;
                }
                Utility.ShowLoader(true, Activity, "", "RechargePinFragment");
                try
                {
                    // The PIN is trimmed before it is sent, so " 1234 " is sent as "1234".
                    var result = await RechargeLogic.Instance.ExecPinRecharge(phoneNumber, etPin.Text.Trim());
                    // The field is cleared only after a successful top-up, so after a failed
                    // attempt the PIN is still there to retry.
                    etPin.Text = "";
                    RechargeCompletedDialog.NewInstance((BaseRenlaRiaActivity)Activity, result, RechargeTypeEnum.Pin)
                        .Show(Activity.SupportFragmentManager, RechargeCompletedDialog.DialogTag);
                }
                catch (Exception ex)
                {
                    ExceptionProvider.Instance.ProcessServerExpection(ex);
                }
                finally
                {
                    // Runs whether ExecPinRecharge returns or throws, so the loader never stays on
                    // screen.
                    Utility.ShowLoader(false, Activity, "", "RechargePinFragment");
                }
            };
            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            numberSelector = RechargeNumberSelectorFragment.NewInstance(UserSimLogic.Instance.SelectedSim, this);
            ChildFragmentManager.BeginTransaction().Replace(Resource.Id.rechargePin_fl_number_selector, numberSelector).Commit();
        }

        public void SetIsPhoneNumberInserted(bool flag)
        {
            // btnConfirm is assigned in OnCreateView, so this must not be called before the view
            // exists.
            btnConfirm.Enabled = flag;
        }
    }
}
