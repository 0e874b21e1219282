/*
 * Takes the phone number whose credentials are being recovered. Typing feeds the presenter, which
 * enables Continue through EnableSendButton. Continue stores the trimmed number on the activity
 * and sends it through the presenter. The answer comes back through SetUIDCode, which keeps the id
 * on the activity for the code page, and OnSendUsernameOK moves the pager to that page.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.PublicActivities.Adapters;
using ZalraLin.RenlaRia.Client.Droid.MainApp.PublicActivities.Fragments.Abstracts;
using ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials;
using ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.MVP;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.PublicActivities.Fragments
{
    // First recovery step: the number of a line of the account, checked as the user types; the backend answers the ticket of the recovery.
    public class RetrieveCredentialsInsertUserFragment : BaseRetrieveCredentialsFragment, IRetrieveCredentialsInsertUserView
    {
        private EditText etPhoneNumber;
        private Button btContinue;
        private IRetrieveCredentialsInsertUserPresenter presenter;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_retrieve_credentials_user, container, false);
            etPhoneNumber = view.FindViewById<EditText>(Resource.Id.etPhoneNumber);
            btContinue = view.FindViewById<Button>(Resource.Id.btContinue);
            presenter = new RetrieveCredentialsInsertUserPresenter(this);
            etPhoneNumber.TextChanged += (sender, e) => presenter.OnChangedPhoneNumber(etPhoneNumber.Text);
            // The assignment does two things: it keeps the trimmed number on the activity, where
            // the code page reads it, and it passes that same value to the presenter.
            btContinue.Click += async (sender, e) => await presenter.ActionSendButton(Activity.PhoneNumber = etPhoneNumber.Text.Trim());
            view.FindViewById(Resource.Id.tv_help).Click += (sender, e) => presenter.ActionOpenAssistance();
            presenter.OnViewReady();
            return view;
        }

        public void EnableSendButton(bool enable) => btContinue.Enabled = enable;

        /// <summary>
        /// Stored before the move, so the code page can build its presenter with this id.
        /// </summary>
        public void SetUIDCode(string uidCode) => Activity.UidVerifyCode = uidCode;

        public void OnSendUsernameOK() => Activity.GoToPage(RetrieveCredentialsPagerAdapter.TAB_OTP);
    }
}
