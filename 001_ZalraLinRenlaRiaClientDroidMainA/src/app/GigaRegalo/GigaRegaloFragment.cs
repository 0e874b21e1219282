/*
 * Acts as the view side of a GigaRegaloPresenter created in OnCreate. It forwards every edit of
 * the number field and every click of the check button to the presenter. The presenter calls back
 * to enable the button, fill the texts, show the confirmation popup, or close. The popup's button
 * dismisses the dialog before awaiting the presenter, and both exits end the hosting activity.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts.Latest;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs;
using ZalraLin.RenlaRia.Common.Functionality.GigaRegalo;
using ZalraLin.RenlaRia.Common.Functionality.GigaRegalo.Interfaces;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.GigaRegalo;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.GigaRegalo
{
    // GigaRegalo: the number that receives the gift, its check, and the confirmation of the gift.
    public class GigaRegaloFragment : BaseFragment<IGigaRegaloPresenter>, IGigaRegaloView, IPhoneBook
    {
        public interface IObserver { }

        private TextView tvDescription, tvInputLabel;
        private EditText etPhoneNumber;
        private Button btCheck;

        protected override string FRAGMENT_TAG => nameof(GigaRegaloFragment);
        protected override bool isMainChildFragment => true;
        protected override int Layout => Resource.Layout.fragment_giga_regalo;

        public static GigaRegaloFragment NewInstance() => new GigaRegaloFragment();

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The handlers wired in SetupComponents all call Presenter, so it is created here in
            // OnCreate.
            Presenter = new GigaRegaloPresenter(this);
        }

        protected override void InitUiRefs(View view)
        {
            tvDescription = view.FindViewById<TextView>(Resource.Id.tvGigaRegaloDescription);
            tvInputLabel = view.FindViewById<TextView>(Resource.Id.tvGigaRegaloInputLabel);
            etPhoneNumber = view.FindViewById<EditText>(Resource.Id.etGigaRegaloNumber);
            btCheck = view.FindViewById<Button>(Resource.Id.btGigaRegaloCheck);
        }

        protected override void SetupComponents()
        {
            // The check button starts disabled. Only a later EnableActivationButton(true) from the
            // presenter, which is told of each text change, turns it on.
            EnableActivationButton(false);
            etPhoneNumber.TextChanged += (sender, e) => Presenter.OnChangedPhoneNumber(etPhoneNumber.Text);
            btCheck.Click += async (sender, e) => await Presenter.OnButtonCheckNumeroClicked(etPhoneNumber.Text);
        }

        /// <summary>
        /// A number picked from the phone book is cleaned by the presenter before it is written.
        /// Writing the field raises TextChanged, so the presenter validates the cleaned number like
        /// a typed one.
        /// </summary>
        public void CallbackFromPhonebook(string number) => etPhoneNumber.Text = Presenter.CleanPhoneBookNumber(number);

        public void EnableActivationButton(bool isValidPhoneNumber) => btCheck.Enabled = isValidPhoneNumber;

        public void SetDescriptionFromActivate(GigaRegaloTestiSezione.TestiForm testiForm)
        {
            // A null testiForm clears both labels.
            tvDescription.Text = testiForm?.Descrizione;
            tvInputLabel.Text = testiForm?.LabelCampoInput;
        }

        public void GoToPopupConfirm(GigaRegaloTestiSezione.TestiPopup testiPopup)
        {
            var dialog = new ConfirmationDialog.Builder(Activity)
                .SetTitle(testiPopup?.TitoloSezione ?? testiPopup?.Title)
                .SetBody(testiPopup?.Description)
                .SetButtonText(Resource.String.gigaregalo_confirm)
                .Create();
            dialog.SetButtonAction(async () =>
            {
                dialog.Dismiss();
                await Presenter.OnPopupConfirmButtonClicked();
            });
            dialog.Show(Activity.SupportFragmentManager, ConfirmationDialog.DialogTag);
        }

        public void GoToDashboard() => Activity?.Finish();

        public void GoBack() => Activity?.Finish();
    }
}
