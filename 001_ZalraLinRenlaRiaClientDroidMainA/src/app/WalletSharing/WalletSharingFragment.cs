/*
 * Shared-wallet screen. OnCreate creates the presenter, and SetupComponents sends the link,
 * confirm and cancel taps to it. The presenter fills the screen through InitView and
 * UpdateWalletList; each rebuild makes one row per SIM and sets confirm from AtLeastOneChecked.
 * OpenConfirmDialog shows a confirmation whose button closes the dialog and then awaits the
 * presenter. GoBack finishes the activity, and OpenBrowser opens a URL.
 */
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts.Latest;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using ZalraLin.RenlaRia.Common.Functionality.WalletSharing;
using ZalraLin.RenlaRia.Common.Functionality.WalletSharing.MVP;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.WalletSharing;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.WalletSharing
{
    // Shared wallet: the main SIM and the SIMs of the profile that may use its credit.
    public class WalletSharingFragment : BaseFragment<IWalletSharingPresenter>, IWalletSharingView
    {
        /// <summary>
        /// Declares no members.
        /// </summary>
        public interface IObserver { }

        private TextView tvDescription, tvLink;
        private LinearLayout llSims;
        private Button btConfirm, btCancel;

        protected override string FRAGMENT_TAG => nameof(WalletSharingFragment);
        protected override bool isMainChildFragment => true;
        protected override int Layout => Resource.Layout.fragment_wallet_sharing;

        public static WalletSharingFragment NewInstance() => new WalletSharingFragment();

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Presenter = new WalletSharingPresenter(this);
        }

        protected override void InitUiRefs(View view)
        {
            tvDescription = view.FindViewById<TextView>(Resource.Id.tvWalletDescription);
            tvLink = view.FindViewById<TextView>(Resource.Id.tvWalletLink);
            llSims = view.FindViewById<LinearLayout>(Resource.Id.llWalletSims);
            btConfirm = view.FindViewById<Button>(Resource.Id.btWalletConfirm);
            btCancel = view.FindViewById<Button>(Resource.Id.btWalletCancel);
        }

        protected override void SetupComponents()
        {
            tvLink.Click += (sender, e) => Presenter.OnLinkDescriptionClicked();
            btConfirm.Click += (sender, e) => Presenter.OnActionButtonClicked();
            btCancel.Click += (sender, e) => Presenter.OnCancelButtonClicked();
        }

        /// <summary>
        /// Sets the description and builds the rows; it needs InitUiRefs to have run.
        /// </summary>
        public void InitView(string descrizionePromo, List<WalletSharingSimObject> listRow)
        {
            tvDescription.Text = descrizionePromo;
            UpdateWalletList(listRow);
        }

        public void UpdateWalletList(List<WalletSharingSimObject> walletList)
        {
            // Clearing first lets every update replace the rows instead of appending to them.
            llSims.RemoveAllViews();
            for (int i = 0; i < walletList.Count; i++)
            {
                // The for variable i is shared by all the closures. Without this copy every
                // handler would see walletList.Count.
                var position = i;
                var sim = walletList[i];
                var row = LayoutInflater.Inflate(Resource.Layout.wallet_sharing_sim_item, llSims, false);
                // The nickname, number and, for the main SIM only, the main-SIM label are joined
                // with spaces, for example "Home 123 " plus that label.
                row.FindViewById<TextView>(Resource.Id.tvWalletSimNumber).Text = sim.Nickname + " " + sim.PhoneNumber
                    + (sim.IsPrincipale ? " " + GetString(Resource.String.walletsharing_main_sim) : "");
                var checkBox = row.FindViewById<CheckBox>(Resource.Id.cbWalletSim);
                // The main SIM has no checkbox, so only secondary SIMs can be toggled.
                checkBox.Visibility = sim.IsPrincipale ? ViewStates.Gone : ViewStates.Visible;
                // Checked is set before CheckedChange is subscribed, so setting the starting state
                // does not notify the presenter.
                checkBox.Checked = sim.IsSecondaryChecked;
                // The presenter updates the SIM by its index in walletList. Confirm's enabled
                // state is recomputed only when the list is rebuilt.
                checkBox.CheckedChange += (sender, e) => Presenter.OnUpdateSecondarySimAt(position, e.IsChecked);
                llSims.AddView(row);
            }
            btConfirm.Enabled = Presenter.AtLeastOneChecked();
        }

        public void OpenConfirmDialog(WalletSharingDetailDto.PopupObject popupObj, string promoId, string phoneNumber)
        {
            // popupObj may be null; then a null title and body are passed to the builder.
            var dialog = new ConfirmationDialog.Builder(Activity)
                .SetTitle(popupObj?.Title)
                .SetBody(popupObj?.Body)
                .SetButtonText(Resource.String.walletsharing_confirm)
                .Create();
            dialog.SetButtonAction(async () =>
            {
                // The dialog is dismissed before the await, so it closes even while the
                // presenter's work is still running.
                dialog.Dismiss();
                await Presenter.OnDialogActionButtonClicked();
            });
            dialog.Show(Activity.SupportFragmentManager, ConfirmationDialog.DialogTag);
        }

        /// <summary>
        /// Activity is null after the fragment is detached, and then nothing happens.
        /// </summary>
        public void GoBack() => Activity?.Finish();

        public void OpenBrowser(string url) => Utility.OpenWebUrl(url);
    }
}
