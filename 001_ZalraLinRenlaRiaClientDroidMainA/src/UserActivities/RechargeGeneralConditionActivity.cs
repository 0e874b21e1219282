/*
 * Shows the general conditions text from the intent and, on accept, asks the presenter to turn on
 * fast top-up for the card of the given payment. The activity serves as the presenter's view. The
 * presenter is built from the paymentId, token and phone-number extras. It calls back ShowLoader,
 * HideLoader, the credit-card sync, the success or failure toast, and CloseView.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Functionality.Recharge.Tabs.Recharge.PrivacyAndCondition.MVP;
using ZalraLin.RenlaRia.Shared.Common.Functionality.Recharge;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities
{
    // The card's general conditions: accepting them turns the paid top-up's card into the fast top-up of the number.
    [Activity(Label = "@string/ApplicationName")]
    public class RechargeGeneralConditionActivity : BaseRenlaRiaActivity, IRechargeGeneralConditionView
    {
        RechargeGeneralConditionPresenter presenter;
        ProgressDialog loader;

        protected override string ToolbarTitle => GetString(Resource.String.voice_recharge_configuration);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_recharge_general_condition);
            InitToolbarComponents();
            // A missing paymentId extra gives -1.
            presenter = new RechargeGeneralConditionPresenter(this, Intent.GetIntExtra("paymentId", -1), Intent.GetStringExtra("token"), Intent.GetStringExtra("mPhoneNumber"));
            FindViewById<TextView>(Resource.Id.tvGeneralCondition).Text = Intent.GetStringExtra("generalCondition");
            FindViewById<Button>(Resource.Id.btnGeneralConditionAccept).Click += async (sender, e) => await presenter.CallActivateFastRecharge();
        }

        /// <summary>
        /// The dialog is stored so HideLoader can dismiss it; a second call replaces the reference.
        /// </summary>
        public void ShowLoader() => loader = MyProgressDialog.CreateSimple(this);

        /// <summary>
        /// Hiding before any ShowLoader does nothing.
        /// </summary>
        public void HideLoader() => RunOnUiThread(() => loader?.Dismiss());

        public void GetAndSaveCreditCard() => CreditCardLogic.Instance.SyncLocalData();

        /// <summary>
        /// On the UI thread, the toast is shown first, then the presenter is told the success was
        /// acknowledged.
        /// </summary>
        public void ShowSucceessDialog() => RunOnUiThread(() =>
        {
            Toast.MakeText(this, Resource.String.fast_top_up_activated, ToastLength.Long).Show();
            presenter.OkSuccessDialogClicked();
        });

        public void ShowFailDialog() => RunOnUiThread(() => Toast.MakeText(this, Resource.String.fast_top_up_not_activated, ToastLength.Long).Show());

        /// <summary>
        /// Ends the activity when the presenter asks.
        /// </summary>
        public void CloseView() => Finish();
    }
}
