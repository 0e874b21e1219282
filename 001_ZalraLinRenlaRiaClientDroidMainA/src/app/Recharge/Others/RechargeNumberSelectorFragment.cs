/*
 * Lets the user choose the number to recharge, either from one of their SIMs or by typing it or
 * picking it from contacts, and tells the hosting recharge fragment whether a number is present.
 * currType holds the mode. SetEnabledStatusBy switches the mode and restyles both sections, and
 * most handlers then call CheckIfPhoneNumberIsNotVoid, which passes a true/false flag to the
 * parent through SetIsPhoneNumberInserted. The parent is set only by the NewInstance overloads,
 * and it reads the final number with TryGetPhoneNumber.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Provider;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Tabs.MyRicarica;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Tabs.Single;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Tabs.Single.Pin;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Enumerators;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Handlers;
using ZalraLin.RenlaRia.Common.Models;
using Xamarin.Essentials;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Others
{
    public class RechargeNumberSelectorFragment : BaseRenlaRiaFragment
    {
        /// <summary>
        /// The SIM shown in the dropdown. It can be null, in which case the label shows
        /// DefaultNumber and TryGetPhoneNumber fails in FromMySim mode.
        /// </summary>
        UserSim selectedSim;
        RechargeNumberSelectorTypeEnum currType;
        LinearLayout llMySimSelectorSection;
        CheckBox chkBoxMySim;
        View vSimDropDown;
        TextView tvMySimLabel;
        TextView tvMySimDropDown;
        ImageView btnMySimDropDown;
        LinearLayout llManualPhoneNumberSection;
        CheckBox chkBoxManual;
        TextView tvManualLabel;
        Button btnPhonebook;
        EditText etPhoneNumber;
        /// <summary>
        /// Stored as the base type and tested against RechargeSingleFragment, RechargePinFragment
        /// and RechargeInCassaFragment wherever it is used. Any other type, or null, receives no
        /// callbacks.
        /// </summary>
        BaseRenlaRiaFragment fatherFragment;

        /// <summary>
        /// The three overloads differ only in the parent type they accept. Each one sets the parent
        /// and the first SIM, which the default constructor leaves unset.
        /// </summary>
        public static RechargeNumberSelectorFragment NewInstance(UserSim startSelectedSim, RechargeInCassaFragment RechargeInCassaFragment)
        {
            RechargeNumberSelectorFragment fragment = new RechargeNumberSelectorFragment();
            fragment.fatherFragment = RechargeInCassaFragment;
            fragment.selectedSim = startSelectedSim;
            return fragment;
        }

        public static RechargeNumberSelectorFragment NewInstance(UserSim startSelectedSim, RechargeSingleFragment RechargeSingleFragment)
        {
            RechargeNumberSelectorFragment fragment = new RechargeNumberSelectorFragment();
            fragment.fatherFragment = RechargeSingleFragment;
            fragment.selectedSim = startSelectedSim;
            return fragment;
        }

        public static RechargeNumberSelectorFragment NewInstance(UserSim startSelectedSim, RechargePinFragment RechargePinFragment)
        {
            RechargeNumberSelectorFragment fragment = new RechargeNumberSelectorFragment();
            fragment.fatherFragment = RechargePinFragment;
            fragment.selectedSim = startSelectedSim;
            return fragment;
        }

        public RechargeNumberSelectorFragment()
        {
            // A new selector starts in SIM mode, so its first check reports a number as present.
            this.currType = RechargeNumberSelectorTypeEnum.FromMySim;
        }
        
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View rootView = inflater.Inflate(Resource.Layout.fragment_recharge_number_selector, container, false);

            llMySimSelectorSection = rootView.FindViewById<LinearLayout>(Resource.Id.ll_my_sim_selector_section);
            chkBoxMySim = rootView.FindViewById<CheckBox>(Resource.Id.chk_boxMySim);
            tvMySimLabel = rootView.FindViewById<TextView>(Resource.Id.tv_mySimLabel);
            tvMySimDropDown = rootView.FindViewById<TextView>(Resource.Id.tv_mySimDropDown);
            btnMySimDropDown = rootView.FindViewById<ImageView>(Resource.Id.btn_mySimDropDown);
            vSimDropDown = rootView.FindViewById<View>(Resource.Id.v_sim_dropDown);
            llManualPhoneNumberSection = rootView.FindViewById<LinearLayout>(Resource.Id.ll_manual_phone_number_section);
            chkBoxManual = rootView.FindViewById<CheckBox>(Resource.Id.chk_boxManual);
            tvManualLabel = rootView.FindViewById<TextView>(Resource.Id.tv_manualLabel);
            btnPhonebook = rootView.FindViewById<Button>(Resource.Id.btnPhonebook);
            etPhoneNumber = rootView.FindViewById<EditText>(Resource.Id.etPhoneNumber);

            SetupComponents();

            return rootView;
        }

        void SetupComponents()
        {
            if (selectedSim == null)
                tvMySimDropDown.Text = DefaultNumber;
            else
                tvMySimDropDown.Text = selectedSim.NickName;

            chkBoxMySim.Click += ChkBoxMySim_Click;
            chkBoxManual.Click += ChkManual_Click;
            btnPhonebook.Click += (sender, e) =>
            {
                // Without contacts permission, the picker opens from the permission callback
                // instead of right away.
                if (Activity.PermissionManager.ContactsPermissionGranted)
                    OnPhonebookButtonClicked();
                else
                    Activity.PermissionManager.AskContactsPermission(
                        () => OnPhonebookButtonClicked());
            };
            etPhoneNumber.Click += (sender, e) =>
            {
                SetEnabledStatusBy(RechargeNumberSelectorTypeEnum.Manual);
                etPhoneNumber.RequestFocus();

                InputMethodManager imm = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);

                // From API 31 the keyboard is shown directly on the field. Older versions toggle
                // it through HandleToggleSoftInput.
                if ((int)Build.VERSION.SdkInt >= 31)
                {
                    imm.ShowSoftInput(etPhoneNumber, ShowFlags.Forced);
                }
                else
                {
                    HandleToggleSoftInput(imm);
                }


                CheckIfPhoneNumberIsNotVoid();
            };
            etPhoneNumber.TextChanged += (sender, e) =>
            {
                CheckIfPhoneNumberIsNotVoid();
            };

            // Tapping either section switches to that mode, so the user does not have to hit the
            // checkbox itself.
            llMySimSelectorSection.Click += (sender, e) =>
            {
                SetEnabledStatusBy(RechargeNumberSelectorTypeEnum.FromMySim);
                CheckIfPhoneNumberIsNotVoid();
            };

            llManualPhoneNumberSection.Click += (sender, e) =>
            {
                SetEnabledStatusBy(RechargeNumberSelectorTypeEnum.Manual);
                etPhoneNumber.RequestFocus();

                InputMethodManager imm = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);

                if ((int)Build.VERSION.SdkInt >= 31)
                {
                    imm.ShowSoftInput(etPhoneNumber, ShowFlags.Forced);
                }
                else
                {
                    HandleToggleSoftInput(imm);
                }

                CheckIfPhoneNumberIsNotVoid();
            };
            vSimDropDown.Click += (sender, e) =>
            {
                //this type must be FromMySim in order to open the popup, otherwise change the state to FromMySim so the DropDown can be opened
                if (currType == RechargeNumberSelectorTypeEnum.FromMySim)
                {
                    // The callback stores the chosen SIM, then sets the label through
                    // RunOnUiThread, so the view is touched on the UI thread whichever thread the
                    // dialog calls it from.
                    var action = new Action<UserSim>((obj) =>
                    {
                        selectedSim = obj;
                        Activity.RunOnUiThread(() => tvMySimDropDown.Text = obj.NickName);
                    });
                    SimFastSelectorDialog dlg = SimFastSelectorDialog.NewInstance(Activity, Resource.String.dialog_title_sim_selector, selectedSim, action);

                    // The dismiss listener is the activity's chatAlertTrigger when it is a
                    // MainActivity, and null otherwise.
                    dlg.SetDismissListener((Activity as MainActivity)?.chatAlertTrigger);
                    dlg.Show(FragmentManager, "SimFastSelectorDialog");
                }
                else
                    SetEnabledStatusBy(RechargeNumberSelectorTypeEnum.FromMySim);

                // Both branches leave the mode at FromMySim, so this check always reports true to
                // the parent.
                CheckIfPhoneNumberIsNotVoid();
            };
            etPhoneNumber.EditorAction += (sender, e) =>
            {
                // Done hides the keyboard and checks the number again. Next moves focus to the
                // next view below.
                if (e.ActionId == ImeAction.Done)
                {
                    View view = Activity.CurrentFocus;

                    if (view is not null)
                    {
                        var imm = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);
                        imm.HideSoftInputFromWindow(view.WindowToken, 0);
                        CheckIfPhoneNumberIsNotVoid();
                    }
                }
                else if (e.ActionId == ImeAction.Next)
                {
                    View view = Activity.CurrentFocus;

                    if (view is not null)
                        view.FocusSearch(FocusSearchDirection.Down).RequestFocus();
                }
            };
        }

        public void HandleToggleSoftInput(InputMethodManager imm)
        {
            imm.ToggleSoftInput(ShowFlags.Forced, HideSoftInputFlags.ImplicitOnly);
        }

        /// <summary>
        /// Starts the contact picker with request code 1, so the result goes to the activity, not
        /// to this fragment. Single and InCassa parents are flagged so they know the callback comes
        /// from the phonebook, and their last clicked amount is cleared. A Pin parent is not told.
        /// </summary>
        void OnPhonebookButtonClicked()
        {
            var getContactIntent = new Intent(Intent.ActionPick, ContactsContract.CommonDataKinds.Phone.ContentUri);
            Activity.StartActivityForResult(getContactIntent, 1);
            if ((fatherFragment != null) && (fatherFragment is RechargeSingleFragment))
            {
                (fatherFragment as RechargeSingleFragment).isCallbackFromPhoneBook = true;
                (fatherFragment as RechargeSingleFragment).DeleteLastClickedAmount();
            }
            else if ((fatherFragment != null) && (fatherFragment is RechargeInCassaFragment))
            {
                (fatherFragment as RechargeInCassaFragment).isCallbackFromPhoneBook = true;
                (fatherFragment as RechargeInCassaFragment).DeleteLastClickedAmount();
            }
        }

        /// <summary>
        /// In SIM mode this reports true even when no SIM is selected, because TryGetPhoneNumber
        /// checks that later. In manual mode, for example, "  " reports false and "3331234567"
        /// reports true.
        /// </summary>
        public void CheckIfPhoneNumberIsNotVoid()
        {
            switch (this.currType)
            {
                case RechargeNumberSelectorTypeEnum.FromMySim:
                    SetIsPhoneNumberInserted(true);
                    break;
                case RechargeNumberSelectorTypeEnum.Manual:
                    if (string.IsNullOrEmpty(etPhoneNumber.Text) || string.IsNullOrWhiteSpace(etPhoneNumber.Text))
                        SetIsPhoneNumberInserted(false);
                    else
                        SetIsPhoneNumberInserted(true);
                    break;
            }
        }

        void ChkManual_Click(object sender, EventArgs e)
        {
            SetEnabledStatusBy(RechargeNumberSelectorTypeEnum.Manual);
            CheckIfPhoneNumberIsNotVoid();
        }

        void ChkBoxMySim_Click(object sender, EventArgs e)
        {
            SetEnabledStatusBy(RechargeNumberSelectorTypeEnum.FromMySim);
            CheckIfPhoneNumberIsNotVoid();
        }

        void SetEnabledStatusBy(RechargeNumberSelectorTypeEnum type)
        {
            // currType changes before the restyling, so checks made right after this call see the
            // new mode.
            currType = type;

            switch (type)
            {
                case RechargeNumberSelectorTypeEnum.FromMySim:
                    // Leaving manual mode hides the keyboard if any view has focus, then greys out
                    // the manual section so the field can no longer take focus.
                    View view = Activity.CurrentFocus;

                    if (view is not null)
                    {
                        var imm = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);
                        imm.HideSoftInputFromWindow(view.WindowToken, 0);
                    }

                    tvManualLabel.Enabled = false;
                    btnPhonebook.Enabled = false;

                    etPhoneNumber.Focusable = false;
                    etPhoneNumber.SetBackgroundResource(Resource.Drawable.bg_et_recharge_phone_number_disabled);
                    etPhoneNumber.SetTextColor(new Color(AndroidX.Core.Content.ContextCompat.GetColor(Context, Resource.Color.greyDark)));

                    chkBoxManual.Checked = false;


                    tvMySimLabel.Enabled = true;
                    tvMySimDropDown.Enabled = true;
                    btnMySimDropDown.Enabled = true;
                    chkBoxMySim.Checked = true;

                    break;
                case RechargeNumberSelectorTypeEnum.Manual:
                    tvMySimLabel.Enabled = false;
                    tvMySimDropDown.Enabled = false;
                    btnMySimDropDown.Enabled = false;
                    chkBoxMySim.Checked = false;

                    tvManualLabel.Enabled = true;
                    btnPhonebook.Enabled = true;

                    etPhoneNumber.Focusable = true;
                    // Android clears FocusableInTouchMode when Focusable is set to false, so both
                    // must be set again here or a tap would not focus the field.
                    etPhoneNumber.FocusableInTouchMode = true;
                    etPhoneNumber.SetBackgroundResource(Resource.Drawable.bg_et_recharge_phone_number);
                    etPhoneNumber.SetTextColor(new Color(AndroidX.Core.Content.ContextCompat.GetColor(Context, Resource.Color.black)));

                    chkBoxManual.Checked = true;

                    break;
            }
        }

        /// <summary>
        /// Blank or null input is ignored and the field stays as it is. Spaces are removed, so "333
        /// 123 4567" becomes "3331234567". The mode is not switched, so a number picked while in
        /// SIM mode only counts once the user changes to manual.
        /// </summary>
        public void SetManualPhoneNumber(string phoneNumber)
        {
            if (string.IsNullOrWhiteSpace(phoneNumber))
                return;

            etPhoneNumber.Text = phoneNumber.Replace(" ", string.Empty).Trim();

            CheckIfPhoneNumberIsNotVoid();
        }

        /// <summary>
        /// Returns the number for the current mode, or false after a toast naming what is missing.
        /// A typed number is returned exactly as entered, without trimming.
        /// </summary>
        public bool TryGetPhoneNumber(out string phoneNumber)
        {
            bool result = false;
            phoneNumber = null;

            switch (currType)
            {
                case RechargeNumberSelectorTypeEnum.FromMySim:
                    if (selectedSim != null)
                    {
                        phoneNumber = selectedSim.PhoneNumber;
                        result = true;
                    }
                    else
                        ToastHandler.ShowToast(Resource.String.error_select_sim_widget, ToastLength.Short);
                    break;
                case RechargeNumberSelectorTypeEnum.Manual:
                    if (!string.IsNullOrWhiteSpace(etPhoneNumber.Text))
                    {
                        phoneNumber = etPhoneNumber.Text;
                        result = true;
                    }
                    else
                        ToastHandler.ShowToast(Resource.String.error_insert_recharge_phone_number, ToastLength.Short);
                    break;
                default:
                    result = false;
                    break;
            }

            return result;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // Lines up both labels with the phone field's left edge.
            tvManualLabel.Left = etPhoneNumber.Left;
            tvMySimLabel.Left = etPhoneNumber.Left;
        }

        void SetIsPhoneNumberInserted(bool flag)
        {
            // Forwards the flag to whichever of the three parent types is set, and does nothing
            // for any other parent or a null one.
            if (fatherFragment is RechargeSingleFragment)
                (fatherFragment as RechargeSingleFragment)?.SetIsPhoneNumberInserted(flag);

            else if (fatherFragment is RechargePinFragment)
                (fatherFragment as RechargePinFragment)?.SetIsPhoneNumberInserted(flag);

            else if (fatherFragment is RechargeInCassaFragment)
                (fatherFragment as RechargeInCassaFragment)?.SetIsPhoneNumberInserted(flag);
        }

        public override void OnResume()
        {
            // Reports the current state to the parent again, then reapplies the styling for
            // currType, since the views may have been rebuilt while the fragment was away.
            CheckIfPhoneNumberIsNotVoid();
            SetEnabledStatusBy(currType);
            base.OnResume();
        }
    }
}
