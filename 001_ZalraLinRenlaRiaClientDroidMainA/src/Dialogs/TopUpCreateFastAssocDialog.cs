/*
 * A dialog that shows a title and a limit description with two buttons, and hands the continue
 * action to a CreateFastAssocDialogPresenter built in OnCreateView from the payment id and token
 * passed to NewInstance. The presenter calls back through the view interface: ShowLoader and
 * HideLoader, CloseView, and GoToPrivacyController, which opens RechargeGeneralConditionActivity.
 * Every Dismiss path first runs the callback stored by NewInstance or SetDismissAction. On resume,
 * the dialog dismisses itself when the presenter's static privacyRead flag is set.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments;
using ZalraLin.RenlaRia.Shared.Common.Functionality.Recharge;
using ZalraLin.RenlaRia.Shared.Common.Functionality.Recharge.MVP;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs
{
    /// <summary>
    /// Show a dialog contains communication about create function call configuration
    /// </summary>
    public class TopUpCreateFastAssocDialog : BaseRenlaRiaDialog, ICreateFastAssocDialogView
    {
        #region Private fields

        public const string DialogTag = "TopUpCreateFastAssocDialog";
        private string mPhoneNumber;
        private string mContractId;
        private string idToken;
        private bool mAllowFastRechargeAssoc;
        private bool mAllowCreditCardRegister;
        private Action mCallBack;
        private int paymentId;

        private App.Recharge.Tabs.Single.Payment.Dialog.RechargeCompletedDialog mActivity;

        private Action evaluateCallback;

        private int id;

        TextView tvCreateCreditCard;
        TextView tvSimLimit;
        Button btnShare;
        Button btnClose;
        Button btnCancel;
        private CreateFastAssocDialogPresenter presenter;
        private ProgressDialog loader;

        #endregion

        #region Override properties

        protected override int ContentLayoutId => Resource.Layout.CreateFastAssocDialog;

        protected override string Title => string.Empty;

        protected override Utils.Enumerators.RenlaRiaThemeEnum DialogTheme => Utils.Enumerators.RenlaRiaThemeEnum.Dark;

        #endregion

        #region constructors
        /// <summary>
        /// Use this factory rather than the constructor alone. The presenter created in
        /// OnCreateView reads paymentId and idToken, which only this factory sets, so they must be
        /// in place before the dialog view is created.
        /// </summary>
        public static TopUpCreateFastAssocDialog NewInstance(Context context, Action callback, bool allowFastRechargeAssoc, string token, string phoneNumber, int paymentId)
        {
            var result = new TopUpCreateFastAssocDialog(context)
            {
                mAllowFastRechargeAssoc = allowFastRechargeAssoc
            };

            result.SetDismissAction(callback);
            result.mCallBack = callback;
            result.idToken = token;
            result.mPhoneNumber = phoneNumber;
            result.paymentId = paymentId;
            return result;
        }
        private int CALLBACK_DIALOG = 100;
        public TopUpCreateFastAssocDialog(Context context) : base(context)
        {

        }      

        #endregion

        #region Override methods

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var rootView = base.OnCreateView(inflater, container, savedInstanceState);

            tvCreateCreditCard = rootView.FindViewById<TextView>(Resource.Id.tvCreateCreditCard);
            tvSimLimit = rootView.FindViewById<TextView>(Resource.Id.tv_description);
            btnShare = rootView.FindViewById<Button>(Resource.Id.btnShare);            
            btnCancel = rootView.FindViewById<Button>(Resource.Id.btnCancel);

            // The content view's layout params are cast to RelativeLayout params, so vContent must
            // sit inside a RelativeLayout. The Below rule places it under the vHeader view.
            var relativeParams = (RelativeLayout.LayoutParams)vContent.LayoutParameters;
            relativeParams.AddRule(LayoutRules.Below, Resource.Id.vHeader);
            vContent.LayoutParameters = relativeParams;
            

            // The presenter is created after the views are found and before SetupComponents, so
            // the button handlers have a presenter to call.
            presenter = new CreateFastAssocDialogPresenter(this, paymentId, idToken);
            
            SetupComponents();            

            return rootView;
        }

        private void SetupComponents()
        {
            tvCreateCreditCard.Text = GetString(Resource.String.title_createFastAssocDialog_top);
            tvSimLimit.Text = GetString(Resource.String.description_createFastAssocDialog_top_amount_limit);

            btnShare.Click += bntShare_Click;
            btnCancel.Click += BtnCancel_Click;
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Dismiss();
        }

        private void bntShare_Click(object sender, EventArgs e)
        {
            presenter.ContinueButtonClicked();            
        }



        /// <summary>
        /// This replaces the single stored callback rather than adding another one, and returns
        /// this so calls can be chained.
        /// </summary>
        public TopUpCreateFastAssocDialog SetDismissAction(Action action)
        {
            mCallBack = action;
            return this;
        }

        public override void OnResume()
        {
            base.OnResume();
            // privacyRead is static on the presenter, so its value is shared by all dialog
            // instances. When it is true on resume, the dialog closes and runs the dismiss
            // callback.
            if (CreateFastAssocDialogPresenter.privacyRead)
            {
                Dismiss();
            }
        }

        #endregion

        public override void Dismiss()
        {
            // The callback runs before the dialog itself is dismissed, and a null callback is
            // skipped.
            if (mCallBack != null)
            {
                mCallBack();
            }
            base.Dismiss();
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
        }

        public void CloseView()
        {
            Dismiss();
        }

        public void ShowLoader()
        {
            // MyProgressDialog.CreateSimple receives the host Activity, so call this while the
            // dialog is attached to it.
            this.loader = MyProgressDialog.CreateSimple(Activity);
        }

        public void HideLoader()
        {
            this.loader.Dismiss();
        }

        public void GoToPrivacyController(string description, int paymentId, string token)
        {
            // The intent is built on the UI thread, so the presenter may call this from a
            // background thread. The extra keys below are what RechargeGeneralConditionActivity
            // receives. mPhoneNumber comes from the factory, not from the presenter's arguments.
            Activity.RunOnUiThread(() =>
            {
                Intent goTo = new Intent(Activity, typeof(RechargeGeneralConditionActivity));
                goTo.PutExtra("generalCondition", description);
                goTo.PutExtra("paymentId", paymentId);
                goTo.PutExtra("token", token);
                goTo.PutExtra("mPhoneNumber", mPhoneNumber);
                Activity.StartActivity(goTo);
            });
            

        }

    }
}
