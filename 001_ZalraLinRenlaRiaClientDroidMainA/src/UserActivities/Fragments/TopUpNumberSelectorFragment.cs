/*
 * Lets the user choose the phone number to top up in one of two modes: one of their own SIMs,
 * picked through a selector dialog, or a number typed in or picked from contacts. The active mode
 * lives in currType, which starts as FromMySim. SetEnabledStatusBy is the single place that
 * changes it, ticking one checkbox, clearing the other and enabling or disabling each section's
 * views. The click handlers wired in SetupComponents all route into that method.
 * SetManualPhoneNumber writes a number into the manual field from outside, and TryGetPhoneNumber
 * reads currType to return the number for the active mode.
 */
using System;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

using Android.OS;
using Android.Provider;
using AndroidX.Core.Content;

using ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Models;

using Android.Content;


namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments {

    public class TopUpNumberSelectorFragment : BaseRenlaRiaFragment {

        #region Class Constructors

        /// <summary>
        /// Fields are set directly on the new object rather than through an arguments Bundle. After
        /// the system recreates the fragment, only what OnSaveInstanceState writes comes back.
        /// </summary>
        public static TopUpNumberSelectorFragment NewInstance(RechargeTypeEnum rechargeType, UserSim startSelectedSim) {
            return new TopUpNumberSelectorFragment {
                rechargeType = rechargeType,
                selectedSim = startSelectedSim
            };
        }

        /// <summary>
        /// This constructor also runs on recreation, so the mode always restarts as FromMySim.
        /// SetupComponents never calls SetEnabledStatusBy, so until the first mode change the views
        /// keep the state the layout gives them.
        /// </summary>
        public TopUpNumberSelectorFragment() {
            this.currType = TopUpNumberSelectorType.FromMySim;
        }

        #endregion

        #region Instance Fields

        RechargeTypeEnum rechargeType;
        UserSim selectedSim;
        /// <summary>
        /// Read by the SIM dropdown handler and by TryGetPhoneNumber to decide which source the
        /// number comes from.
        /// </summary>
        TopUpNumberSelectorType currType;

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

        #endregion

        #region Android instance lifecycle

        public override void OnCreate(Bundle savedInstanceState) {
            base.OnCreate(savedInstanceState);
            if (savedInstanceState != null) {
                // The SIM is saved only as its phone number and looked up again here, so the
                // restored object comes from UserSimLogic.
                this.selectedSim = UserSimLogic.Instance.GetByPhoneNumber(savedInstanceState.GetString(nameof(selectedSim)));
            }
        }

        public override void OnSaveInstanceState(Bundle outState) {
            base.OnSaveInstanceState(outState);
            // The null-conditional stores a null string when no SIM has been selected yet.
            outState.PutString(nameof(selectedSim), this.selectedSim?.PhoneNumber);
        }

        /// <summary>
        /// On fragment creation.
        ///  in order to display a fragment with views
        /// </summary>
        /// <returns>The create view.</returns>
        /// <param name="inflater">Inflater.</param>
        /// <param name="container">Container.</param>
        /// <param name="savedInstanceState">Saved instance state.</param>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {

            // attachToRoot is false because the fragment manager attaches the returned view
            // itself.
            View view = inflater.Inflate(Resource.Layout.topup_number_selector_fragment, container, false);

            this.llMySimSelectorSection = view.FindViewById<LinearLayout>(Resource.Id.ll_my_sim_selector_section);
            this.chkBoxMySim = view.FindViewById<CheckBox>(Resource.Id.chkbox_my_sim);
            this.tvMySimLabel = view.FindViewById<TextView>(Resource.Id.tv_my_sim_label);
            this.tvMySimDropDown = view.FindViewById<TextView>(Resource.Id.tv_my_sim_dropdown);
            this.btnMySimDropDown = view.FindViewById<ImageView>(Resource.Id.btn_my_sim_dropdown);
            this.vSimDropDown = view.FindViewById<View>(Resource.Id.v_my_sim_dropdown);

            this.llManualPhoneNumberSection = view.FindViewById<LinearLayout>(Resource.Id.ll_manual_phonenumber_section);
            this.chkBoxManual = view.FindViewById<CheckBox>(Resource.Id.chkbox_manual);
            this.tvManualLabel = view.FindViewById<TextView>(Resource.Id.tv_manual_label);
            this.btnPhonebook = view.FindViewById<Button>(Resource.Id.btn_phonebook);
            this.etPhoneNumber = view.FindViewById<EditText>(Resource.Id.et_phonenumber);

            SetupComponents();

            return view;
        }

        void SetupComponents() {
            if (this.selectedSim == null) {
                // With no SIM, the dropdown shows the DefaultNumber text in place of a nickname.
                this.tvMySimDropDown.Text = DefaultNumber;
            } else {
                this.tvMySimDropDown.Text = this.selectedSim.NickName;
            }

            this.chkBoxMySim.Click += ChkBoxMySim_Click;
            this.chkBoxManual.Click += ChkManual_Click;

            this.btnPhonebook.Click += (sender, e) => {
                var contactPickerIntent = new Intent(Intent.ActionPick, ContactsContract.CommonDataKinds.Phone.ContentUri);
                // Request code 1 is started on the activity, so the picked contact is delivered to
                // the activity's result callback, not this fragment's.
                this.Activity.StartActivityForResult(contactPickerIntent, 1);
            };

            this.etPhoneNumber.Click += (sender, e) => {
                // The field is non-focusable only after FromMySim mode was applied. A tap there
                // switches to Manual, then focuses the field and raises the keyboard; once it is
                // focusable, normal editing takes over.
                if (!this.etPhoneNumber.Focusable) {
                    SetEnabledStatusBy(TopUpNumberSelectorType.Manual);

                    this.etPhoneNumber.RequestFocus();
                    var imm = (InputMethodManager)this.Activity.GetSystemService(Context.InputMethodService);
                    // ToggleSoftInput toggles, so it shows the keyboard when hidden but hides it
                    // when already shown.
                    imm.ToggleSoftInput(ShowFlags.Forced, HideSoftInputFlags.ImplicitOnly);
                }
            };

            this.llMySimSelectorSection.Click += (sender, e) => {
                SetEnabledStatusBy(TopUpNumberSelectorType.FromMySim);
            };

            // Tapping anywhere in the manual section behaves like the field tap above, but without
            // the focusable check.
            this.llManualPhoneNumberSection.Click += (sender, e) => {
                SetEnabledStatusBy(TopUpNumberSelectorType.Manual);

                this.etPhoneNumber.RequestFocus();
                var imm = (InputMethodManager)this.Activity.GetSystemService(Context.InputMethodService);
                imm.ToggleSoftInput(ShowFlags.Forced, HideSoftInputFlags.ImplicitOnly);
            };

            this.vSimDropDown.Click += (sender, e) => {
                // In FromMySim mode the tap opens the SIM selector. In Manual mode the first tap
                // only switches mode, and a second tap opens the dialog.
                if (this.currType == TopUpNumberSelectorType.FromMySim) {

                    // The chosen SIM is stored at once, while the label update is posted with
                    // RunOnUiThread so it runs on the UI thread whichever thread calls back.
                    Action<UserSim> callback = (UserSim obj) => {
                        this.selectedSim = obj;

                        Activity.RunOnUiThread(() => {
                            this.tvMySimDropDown.Text = obj.NickName;
                        });

                    };

                    var dialog = SimFastSelectorDialog.NewInstance(Activity, Resource.String.dialog_title_sim_selector, this.selectedSim, callback);
                    // The `as` cast makes this line require a MainActivity host; any other
                    // activity makes the member access throw.
                    dialog.SetDismissListener((Activity as MainActivity).chatAlertTrigger);
                    dialog.Show(FragmentManager, "SimFastSelectorDialog");

                } else {
                    SetEnabledStatusBy(TopUpNumberSelectorType.FromMySim);
                }
            };

            this.etPhoneNumber.EditorAction += (sender, e) => {
                // Done hides the keyboard for the focused view; Next moves focus to the nearest
                // focusable view below.
                if (e.ActionId == ImeAction.Done) {
                    View view = this.Activity.CurrentFocus;
                    if (view != null) {
                        InputMethodManager imm = (InputMethodManager)this.Activity.GetSystemService(Context.InputMethodService);
                        imm.HideSoftInputFromWindow(view.WindowToken, 0);
                    }
                } else if (e.ActionId == ImeAction.Next) {
                    View view = this.Activity.CurrentFocus;
                    if (view != null) {
                        View next = view.FocusSearch(FocusSearchDirection.Down);
                        next.RequestFocus();
                    }
                }
            };
        }

        void ChkManual_Click(object sender, EventArgs e) {
            SetEnabledStatusBy(TopUpNumberSelectorType.Manual);
        }

        void ChkBoxMySim_Click(object sender, EventArgs e) {
            SetEnabledStatusBy(TopUpNumberSelectorType.FromMySim);
        }

        /// <summary>
        /// Besides recording the mode, the FromMySim branch hides the keyboard and greys out the
        /// manual field. The Manual branch re-enables it, so the two checkboxes stay mutually
        /// exclusive.
        /// </summary>
        void SetEnabledStatusBy(TopUpNumberSelectorType type) {
            this.currType = type;

            switch (type) {
                case TopUpNumberSelectorType.FromMySim: {

                    // The keyboard is tied to whichever view holds focus, so its window token is
                    // used to hide it; with nothing focused there is nothing to hide.
                    var view = this.Activity.CurrentFocus;
                    if (view != null) {
                        InputMethodManager imm = (InputMethodManager)this.Activity.GetSystemService(Context.InputMethodService);
                        imm.HideSoftInputFromWindow(view.WindowToken, 0);
                    }

                    this.tvManualLabel.Enabled = false;
                    this.btnPhonebook.Enabled = false;
                    // Clearing Focusable stops the field from taking input, so taps reach its
                    // Click handler. In Android this also clears focusable-in-touch-mode.
                    this.etPhoneNumber.Focusable = false;
                    this.etPhoneNumber.SetBackgroundResource(Resource.Drawable.et_box_default);
                    this.etPhoneNumber.SetTextColor(new Color(ContextCompat.GetColor(Context, Resource.Color.Ct_0146s)));

                    this.chkBoxManual.Checked = false;

                    this.tvMySimLabel.Enabled = true;
                    this.tvMySimDropDown.Enabled = true;
                    this.btnMySimDropDown.Enabled = true;

                    this.chkBoxMySim.Checked = true;

                    break;
                }

                case TopUpNumberSelectorType.Manual: {

                    this.tvMySimLabel.Enabled = false;
                    this.tvMySimDropDown.Enabled = false;
                    this.btnMySimDropDown.Enabled = false;
                    this.chkBoxMySim.Checked = false;

                    this.tvManualLabel.Enabled = true;
                    this.btnPhonebook.Enabled = true;
                    this.etPhoneNumber.Focusable = true;
                    // Both flags are set back here because clearing Focusable earlier also cleared
                    // focusable-in-touch-mode; without this line, touch could not focus the field.
                    this.etPhoneNumber.FocusableInTouchMode = true;
                    this.etPhoneNumber.SetBackgroundResource(Resource.Drawable.et_box_white_selector);
                    this.etPhoneNumber.SetTextColor(new Color(ContextCompat.GetColor(Context, Resource.Color.white_B2)));

                    this.chkBoxManual.Checked = true;

                    break;
                }
            }
        }

        public void SetManualPhoneNumber(string phoneNumber) {
            if (!string.IsNullOrWhiteSpace(phoneNumber)) {
                // Every space is removed, then Trim strips other leading or trailing whitespace,
                // e.g. " +39 333 1234567\n" becomes "+393331234567". Null or blank input leaves
                // the current text untouched.
                this.etPhoneNumber.Text = phoneNumber.Replace(" ", string.Empty).Trim();
            }
        }

        /// <summary>
        /// Returns false with a short toast when the active mode has no usable source. Manual text
        /// is returned exactly as typed, spaces included, since only SetManualPhoneNumber strips
        /// them. phoneNumber is null whenever the result is false.
        /// </summary>
        public bool TryGetPhoneNumber(out string phoneNumber) {
            bool bOutcome = false;
            phoneNumber = null;

            switch (this.currType) {
                case (TopUpNumberSelectorType.FromMySim): {

                    if (this.selectedSim != null) {
                        phoneNumber = this.selectedSim.PhoneNumber;
                        bOutcome = true;
                    } else {
                        Android.Widget.Toast.MakeText(Context, Resource.String.toast_msg_error_my_sim_not_valid, Android.Widget.ToastLength.Short).Show();
                    }
                    break;
                }

                case TopUpNumberSelectorType.Manual: {

                    if (!string.IsNullOrWhiteSpace(this.etPhoneNumber.Text)){
                        phoneNumber = this.etPhoneNumber.Text;
                        bOutcome = true;
                    } else {
                        Android.Widget.Toast.MakeText(Context, Resource.String.toast_msg_error_manual_not_valid, Android.Widget.ToastLength.Short).Show();
                    }
                    break;
                }

                // Enum values outside the two handled modes give false without any toast.
                default: {
                    bOutcome = false;
                    break;
                }
            }

            return bOutcome;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState) {
            base.OnViewCreated(view, savedInstanceState);

            // Left is written directly rather than through layout parameters, so a later layout
            // pass of the parent can move these labels again.
            tvManualLabel.Left = etPhoneNumber.Left;
            tvMySimLabel.Left = etPhoneNumber.Left;

        }


        #endregion

    }
}
