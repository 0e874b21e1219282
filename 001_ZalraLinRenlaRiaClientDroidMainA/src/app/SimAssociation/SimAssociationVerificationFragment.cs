/*
 * Second step of SIM association: confirming the SMS code. SetupComponents creates the presenter
 * and calls OnReady, which fills the description through Init. Confirm sends the raw code text,
 * and resend asks the presenter to send a new code; HandleResendCodeClicked shows the toast.
 * Tapping the description goes to the presenter, which can call OpenBrowser. GoToNextPage pushes
 * the completed step.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts.Latest;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Handlers;
using ZalraLin.RenlaRia.Common.Functionality.SimAssociation;
using ZalraLin.RenlaRia.Common.Functionality.SimAssociation.MVP;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.SimAssociation
{
    // The code sent by SMS to the new number; the link of the description opens the info page.
    public class SimAssociationVerificationFragment : BaseFragment<ISimAssociationVerificationPresenter>, ISimAssociationVerificationView
    {
        private TextView tvDescription;
        private EditText etCode;

        protected override string FRAGMENT_TAG => nameof(SimAssociationVerificationFragment);
        protected override bool isMainChildFragment => false;
        protected override int Layout => Resource.Layout.fragment_sim_association_verification;

        public static SimAssociationVerificationFragment NewInstance() => new SimAssociationVerificationFragment();

        protected override void InitUiRefs(View view)
        {
            tvDescription = view.FindViewById<TextView>(Resource.Id.tvDescription);
            etCode = view.FindViewById<EditText>(Resource.Id.etCode);
            // etCode.Text is passed as typed, without trimming; any checks on it are left to the
            // presenter.
            view.FindViewById(Resource.Id.btConfirm).Click += async (sender, e) => await Presenter.OnSubmitButtonClicked(etCode.Text);
            view.FindViewById(Resource.Id.btResend).Click += async (sender, e) => await Presenter.OnResendCodeClicked();
            tvDescription.Click += (sender, e) => Presenter.OnLinkDescriptionClicked();
        }

        protected override void SetupComponents()
        {
            Presenter = new SimAssociationVerificationPresenter(this);
            Presenter.OnReady();
        }

        public void Init(string description) =>
            Activity.RunOnUiThread(() => tvDescription.Text = description.Replace("{colored}", "").Replace("{/colored}", ""));

        public void GoToNextPage() => Activity.RunOnUiThread(() => ((BaseActivity)Activity).AddFragment(SimAssociationCompletedFragment.NewInstance()));

        /// <summary>
        /// ACTION_VIEW lets the system choose the app for the URL. Unlike Init and GoToNextPage,
        /// this does not go through RunOnUiThread.
        /// </summary>
        public void OpenBrowser(string url) => StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(url)));

        /// <summary>
        /// Shown after a resend so the user knows a new code was sent.
        /// </summary>
        public void HandleResendCodeClicked() => ToastHandler.ShowToast(Resource.String.sim_association_code_sent);
    }
}
