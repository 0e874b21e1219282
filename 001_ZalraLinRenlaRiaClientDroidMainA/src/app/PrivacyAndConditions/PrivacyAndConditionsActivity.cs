/*
 * Acts as the view of a PrivacyAndConditionsPresenter. It builds the layout into the base
 * container, wires each checkbox and button to the presenter, and then calls OnReady. From there
 * the presenter drives the screen through the public methods: it loads content into the web view,
 * relabels texts and buttons, and swaps the single accept box for a pair of consent boxes. Finally
 * it leaves for sign-in, for chat, or back.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts.Latest;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Login;
using ZalraLin.RenlaRia.Common.Functionality.PrivacyAndConditions;
using ZalraLin.RenlaRia.Common.Functionality.PrivacyAndConditions.MVP;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.PrivacyAndConditions
{
    // Terms of use, privacy notice and chat consent, accepted in three steps before the first sign-in.
    [Activity(Theme = "@style/AppTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class PrivacyAndConditionsActivity : BaseActivity, IPrivacyAndConditionsView
    {
        private IPrivacyAndConditionsPresenter presenter;
        private TextView tvTitle;
        private WebView wvContent;
        private CheckBox cbAccept, cbConsent, cbNoConsent;
        private Button btCancel, btAccept;

        protected override string Tag => nameof(PrivacyAndConditionsActivity);
        protected override bool IsToolbarVisible => false;
        protected override bool IsLayoutVisible => true;
        protected override bool IsDefaultWhiteBackground => true;

        protected override string GetToolbarTitle() => string.Empty;

        protected override void ContinueWithActivityCreation(Bundle savedInstanceState)
        {
            // Inflate with a root attaches the layout to the container frame and returns that
            // root, so the lookups below search inside it.
            var view = LayoutInflater.Inflate(Resource.Layout.activity_privacy_and_conditions, FindViewById<FrameLayout>(Resource.Id.container));
            tvTitle = view.FindViewById<TextView>(Resource.Id.tvPrivacyTitle);
            wvContent = view.FindViewById<WebView>(Resource.Id.wvPrivacy);
            cbAccept = view.FindViewById<CheckBox>(Resource.Id.cbPrivacyAccept);
            cbConsent = view.FindViewById<CheckBox>(Resource.Id.cbPrivacyConsent);
            cbNoConsent = view.FindViewById<CheckBox>(Resource.Id.cbPrivacyNoConsent);
            btCancel = view.FindViewById<Button>(Resource.Id.btPrivacyCancel);
            btAccept = view.FindViewById<Button>(Resource.Id.btPrivacyAccept);
            // The presenter receives the inherited PreferencesHandler.
            presenter = new PrivacyAndConditionsPresenter(this, PreferencesHandler);
            cbAccept.CheckedChange += (sender, e) => presenter.OnChecked(e.IsChecked);
            // Only checking a consent box reaches the presenter. Unchecking is ignored, so the
            // boxes that UpdateThirdStepCheckbox clears in code do not call back.
            cbConsent.CheckedChange += (sender, e) => { if (e.IsChecked) presenter.OnThirdStepCheckboxChecked(true, true); };
            cbNoConsent.CheckedChange += (sender, e) => { if (e.IsChecked) presenter.OnThirdStepCheckboxChecked(false, true); };
            btCancel.Click += (sender, e) => presenter.OnCancelButtonClicked();
            // The accept button passes the consent box's current state to the presenter, whatever
            // step is showing.
            btAccept.Click += (sender, e) => presenter.OnAcceptButtonClicked(cbConsent.Checked);
            // OnReady comes last, so the presenter's first calls find every view and handler in
            // place.
            presenter.OnReady();
        }

        public void OpenWebView(string url) => wvContent.LoadUrl(url);

        /// <summary>
        /// The OK button has an empty handler, so pressing it only closes the dialog.
        /// </summary>
        public void ShowPopup(string bodyText) => new AlertDialog.Builder(this).SetMessage(bodyText).SetPositiveButton(Resource.String.OK_MESSAGE_ALERT, (sender, e) => { }).Show();

        public void UpdateView(string title, string bottomText)
        {
            tvTitle.Text = title;
            cbAccept.Text = bottomText;
        }

        public void UpdateCheckbox(bool checkState)
        {
            cbAccept.Checked = checkState;
            // The accept button's enabled state is tied to the accept box's state.
            btAccept.Enabled = checkState;
        }

        public void SetButtonText(string leftButtonText, string rightButtonText)
        {
            btCancel.Text = leftButtonText;
            btAccept.Text = rightButtonText;
        }

        public void SwitchToThirdStep(string title, string leftCheckboxText, string rightCheckboxText)
        {
            tvTitle.Text = title;
            cbAccept.Visibility = ViewStates.Gone;
            cbConsent.Text = leftCheckboxText;
            cbNoConsent.Text = rightCheckboxText;
            cbConsent.Visibility = cbNoConsent.Visibility = ViewStates.Visible;
        }

        public void UpdateThirdStepCheckbox(bool isLeftOne, bool checkState)
        {
            // The two consent boxes act as one choice: isLeftOne picks which one gets checkState,
            // and the other is cleared. Example: (false, true) checks cbNoConsent, clears
            // cbConsent and enables accept; any call with checkState false clears both and
            // disables accept.
            cbConsent.Checked = isLeftOne && checkState;
            cbNoConsent.Checked = !isLeftOne && checkState;
            btAccept.Enabled = cbConsent.Checked || cbNoConsent.Checked;
        }

        public void GoToLogin()
        {
            StartActivity(new Intent(this, typeof(LoginActivity)));
            // Finishing after starting sign-in takes this screen off the back stack, so back from
            // sign-in does not return here.
            Finish();
        }

        public void GoToChat()
        {
            StartActivity(Chat.VivochaActivity.CreateIntentForSection(this, false, Utils.Helpers.ChatAlertTrigger.SetUrlChat("")));
            Finish();
        }

        public void GoBack() => Finish();

        public void IsBackButtonToolbarToHide(bool isToHide)
        {
        }
    }
}
