/*
 * Shows the two privacy consents of a standard sign-up. The link opens, in a browser, the
 * PrivacyUrl the previous page left on the activity. Ticking the first box enables Continue and
 * unticking it disables it; the second box does not affect the button. Continue goes to the
 * presenter. OpenViewOtp then records both boxes in UserRegistrationLogic and moves to the next
 * page.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.PublicActivities.Fragments.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Functionality.Registration.RegistrationPrivacy;
using ZalraLin.RenlaRia.Common.Functionality.Registration.RegistrationPrivacy.MVP;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.PublicActivities.Fragments
{
    // Second sign-up step: the privacy notice (its link opens it); the first consent is needed to go on, the second is free.
    public class PrivacyPolicyFragment : BaseSignUpFragment, IRegistrationPrivacyView
    {
        private CheckBox cbPrivacy1, cbPrivacy2;
        private Button btContinue;
        private IRegistrationPrivacyPresenter presenter;

        public static PrivacyPolicyFragment NewInstance() => new PrivacyPolicyFragment();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_sign_up_privacy, container, false);
            cbPrivacy1 = view.FindViewById<CheckBox>(Resource.Id.cbPrivacy1);
            cbPrivacy2 = view.FindViewById<CheckBox>(Resource.Id.cbPrivacy2);
            btContinue = view.FindViewById<Button>(Resource.Id.btAcceptPrivacy);
            // Built for the standard registration type only, which is why the type and token
            // members below are empty.
            presenter = new RegistrationPrivacyPresenter(this, RegistrationTypeEnum.Standard, null);
            // Uri.Parse throws on a null PrivacyUrl, so the previous page must have set the URL
            // before this link is tapped.
            view.FindViewById(Resource.Id.tvPrivacyLink).Click += (sender, e) => StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(Activity.PrivacyUrl)));
            // Only the first box drives the button; the presenter can also set it through
            // EnableSendButton.
            cbPrivacy1.CheckedChange += (sender, e) => EnableSendButton(e.IsChecked);
            btContinue.Click += (sender, e) => presenter.ActionButtonContinue();
            // Runs after the handlers and fields are set, so any initial EnableSendButton call
            // finds the button.
            presenter.OnViewReady();
            return view;
        }

        public void OpenViewOtp()
        {
            // Read at the moment of leaving, so the flags match what the user last ticked.
            UserRegistrationLogic.Instance.SetPrivacyFlags(cbPrivacy1.Checked, cbPrivacy2.Checked);
            GoToNextPage();
        }

        public void EnableSendButton(bool enable) => btContinue.Enabled = enable;

        /// <summary>
        /// Empty because this page is only used for standard registration and keeps no token.
        /// </summary>
        public void SetRegistrationType(RegistrationTypeEnum registrationType)
        {
        }

        public void UpdateToken(string token)
        {
        }

        public void ManageException(Exception e) => ExceptionProvider.Instance.ProcessServerExpection(e);

        public void ShowSimpleAlert(string e) => Toast.MakeText(Context, e, ToastLength.Long).Show();

        public void UpdateLoader(bool shouldShow) => Utility.ShowLoader(shouldShow, Activity);
    }
}
