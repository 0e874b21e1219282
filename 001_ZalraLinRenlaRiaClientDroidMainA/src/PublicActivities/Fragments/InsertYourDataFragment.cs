/*
 * Collects the phone number for sign-up. Every edit sends the whole text to the presenter, which
 * enables Continue through EnableSendButton. Continue shows the loader, starts registration with
 * the trimmed number, hides the loader, and asks the presenter for the privacy document only if
 * registration started. ShowPrivacyDocument stores the privacy link on the activity, where
 * PrivacyPolicyFragment's link reads it, then moves to the next page. The token, type and OAuth
 * members of the view interface are left empty because this page keeps no such state.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.PublicActivities.Fragments.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Functionality.Registration.SendPhoneNumber;
using ZalraLin.RenlaRia.Common.Functionality.Registration.Standard.MVP;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.PublicActivities.Fragments
{
    // First sign-up step: the number of the line, checked as the user types; the registration starts on it and the privacy page follows.
    public class InsertYourDataFragment : BaseSignUpFragment, IRegistrationSendPhoneNumberView
    {
        private EditText etPhoneNumber;
        private Button btContinue;
        private IRegistrationSendPhoneNumberPresenter presenter;

        public SignUpActivity signUpActivity;

        public static InsertYourDataFragment NewInstance() => new InsertYourDataFragment();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_sign_up_data, container, false);
            etPhoneNumber = view.FindViewById<EditText>(Resource.Id.etPhoneNumber);
            btContinue = view.FindViewById<Button>(Resource.Id.btContinue);
            // Built before the handlers below, which call into it.
            presenter = new RegistrationSendPhoneNumberPresenter(this, null);
            // Sends the whole current text each time, not only the change.
            etPhoneNumber.TextChanged += (sender, e) => presenter.OnChangedPhoneNumber(etPhoneNumber.Text);
            btContinue.Click += async (sender, e) =>
            {
                UpdateLoader(true);
                // Trimmed, so spaces around the number are not sent. The await keeps the UI thread
                // free while the request runs.
                var started = await UserRegistrationLogic.Instance.InsertYourData(etPhoneNumber.Text.Trim());
                // Hidden before the result is checked, so the loader goes away whether or not
                // registration started.
                UpdateLoader(false);
                // On false the page stays as it is.
                if (started) presenter.OpenPrivacyDocument();
            };
            // Runs after the fields and the presenter are set, so an early EnableSendButton call
            // finds btContinue.
            presenter.OnViewReady();
            return view;
        }

        // The page signs up a number alone: a social sign-in's data and tokens have no field here.
        public void SetFields(string email, string socialType, string oauthToken, string oauthVerifier)
        {
        }

        public void EnableSendButton(bool enable) => btContinue.Enabled = enable;

        public void ShowPrivacyDocument()
        {
            // Set before moving on, because the next page opens this URL from the activity.
            Activity.PrivacyUrl = presenter.GetPrivacyURL();
            GoToNextPage();
        }

        /// <summary>
        /// The same move as ShowPrivacyDocument, but without setting the link.
        /// </summary>
        public void RegistrationGetVerifyCodeOK() => GoToNextPage();

        /// <summary>
        /// Empty because this page keeps no token, registration type or OAuth values.
        /// </summary>
        public void UpdateToken(string token)
        {
        }

        public void SetRegistrationType(RegistrationTypeEnum registrationType)
        {
        }

        public void UpdateViewFor(RegistrationTypeEnum registrationType)
        {
        }

        public void SetOAuthToken(string OAuthToken)
        {
        }

        public void SetOAuthVerifier(string OAuthVerifier)
        {
        }

        public void ManageException(Exception e) => ExceptionProvider.Instance.ProcessServerExpection(e);

        public void ShowSimpleAlert(string e) => Toast.MakeText(Context, e, ToastLength.Long).Show();

        /// <summary>
        /// The same three helpers as the recovery pages, routed through this page's activity.
        /// </summary>
        public void UpdateLoader(bool shouldShow) => Utility.ShowLoader(shouldShow, Activity);
    }
}
