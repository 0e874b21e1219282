/*
 * Shows the user's SIMs in a list with the details of the selected one, plus buttons to close,
 * recharge and edit the nickname. Tapping a SIM makes it the selected SIM through UserSimLogic,
 * broadcasts the change, redraws the dialog and reloads the wallet-sharing buttons.
 * SetupWalletSharing runs on resume, after each selection and from the adapter's callback. When
 * there are at least two SIMs, it fetches button info and shows or hides the button container
 * depending on the response type. Closing through Dismiss first asks a hosting MainActivity to
 * refresh its data for the new SIM.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.WalletSharing;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs.Adapters;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Enumerators;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.WalletSharing;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs
{
    public class SimSelectorDialog : BaseRenlaRiaDialog
    {
        public const string DialogTag = nameof(SimSelectorDialog);

        /// <summary>
        /// Target for the SIM-change broadcasts. It is set only through NewInstance.
        /// </summary>
        private BaseRenlaRiaActivity activity;
        private IEnumerable<UserSim> simList;

        private TextView tvNickName;
        private TextView tvActivationDate;
        private TextView tvExpirationDate;
        private TextView tvTariffPlanName;
        private TextView tvPukCode;

        private Button btnClose;
        private Button btnRecharge;
        private Button btnEditNickname;

        private ListView lvSimList;

        private View separator;

        private LinearLayout containerBtn;
        private Button btnWalletShared;
        private Button btnDiscoverService;

        private SimSelectorListAdapter adapter;
        /// <summary>
        /// The latest wallet info from the server, read by both wallet button handlers when they
        /// are clicked.
        /// </summary>
        private WalletSharingInfoButtonDto.Response response;
        /// <summary>
        /// A snapshot taken once in SetupComponents. It decides whether wallet sharing is queried,
        /// and RefreshUi doesn't update it.
        /// </summary>
        private UserSim[] simListMy;

        protected override int ContentLayoutId => Resource.Layout.dialog_sim_selector;

        protected override string Title => GetString(Resource.String.simselector_title);

        protected override RenlaRiaThemeEnum DialogTheme => RenlaRiaThemeEnum.Light;

        public static SimSelectorDialog NewInstance(BaseRenlaRiaActivity context)
        {
            return NewInstance(context, UserSimLogic.Instance.Get());
        }

        public static SimSelectorDialog NewInstance(BaseRenlaRiaActivity context, IEnumerable<UserSim> simList)
        {
            return new SimSelectorDialog(context)
            {
                activity = context,
                simList = simList
            };
        }

        public SimSelectorDialog(Context context) : base(context)
        {
        }
        
        public SimSelectorDialog()
        {
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
   
        /// <summary>
        /// Views are looked up before SetupComponents, which writes to them right away.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = base.OnCreateView(inflater, container, savedInstanceState);

            tvNickName = view.FindViewById<TextView>(Resource.Id.tvNickName);
            tvActivationDate = view.FindViewById<TextView>(Resource.Id.tvActivationDate);
            tvExpirationDate = view.FindViewById<TextView>(Resource.Id.tvExpirationDate);
            tvTariffPlanName = view.FindViewById<TextView>(Resource.Id.tvTariffPlanName);
            tvPukCode = view.FindViewById<TextView>(Resource.Id.tvPukCode);
            btnClose = view.FindViewById<Button>(Resource.Id.btnClose);
            btnRecharge = view.FindViewById<Button>(Resource.Id.btnRecharge);
            btnEditNickname = view.FindViewById<Button>(Resource.Id.btnEditNickname);
            lvSimList = view.FindViewById<ListView>(Resource.Id.lvSimList);
            containerBtn = view.FindViewById<LinearLayout>(Resource.Id.containerBtn);
            btnWalletShared = view.FindViewById<Button>(Resource.Id.btnWalletShared);
            btnDiscoverService = view.FindViewById<Button>(Resource.Id.btnDiscoverService);
            separator = view.FindViewById<View>(Resource.Id.separator);

            RelativeLayout.LayoutParams llp = (RelativeLayout.LayoutParams)vContent.LayoutParameters;
            llp.AddRule(LayoutRules.Below, Resource.Id.vToolbar);
            vContent.LayoutParameters = llp;

            SetupComponents();

            return view;
        }

        /// <summary>
        /// With fewer than two SIMs, nothing is requested and the container keeps its current
        /// visibility. The handlers are removed before being added, so repeated calls from
        /// OnResume, item taps and the adapter never attach duplicates. A null LinkInformativo also
        /// leaves the buttons as they were.
        /// </summary>
        public async Task SetupWalletSharing(bool showLoader = true)
        {
            if (AtLeastTwoSims())
            {
                if (showLoader)
                {
                    ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Utility.ShowLoader(true, RequireActivity());
                }
                try
                {
                    response = await UserSimLogic.Instance.CallGetWalletSharingInfoButton();
                    WalletSharingInfoButtonDto.Response.ButtonLinkInformativoObject buttonLink = response.LinkInformativo;
                    if (buttonLink != null)
                    {
                        if (!string.IsNullOrEmpty(buttonLink.TestoButton))
                        {
                            btnDiscoverService.Text = buttonLink.TestoButton;
                        }
                        btnDiscoverService.Click -= ButtonDiscoverServiceAction;
                        btnDiscoverService.Click += ButtonDiscoverServiceAction;
                        btnWalletShared.Click -= ButtonWalletSharedAction;
                        btnWalletShared.Click += ButtonWalletSharedAction;
                        // Any unknown type, like a failed request, hides the whole container.
                        switch (response.Type)
                        {
                            case WalletTypeEnum.ATTIVA_WALLET:
                                HandleAttivaWallet();
                                break;
                            case WalletTypeEnum.CONFIGURA_WALLET:
                                HandleConfiguraWallet();
                                break;
                            case WalletTypeEnum.NO_SHOW_BUTTON:
                                HandleNoShowButton();
                                break;
                            case WalletTypeEnum.SHOW_ONLY_INFO_BUTTON:
                                HandleShowOnlyInfoButton();
                                break;
                            default:
                                HandleNoShowButton();
                                break;
                        }
                    }
                } 
                catch (Exception)
                {
                    HandleNoShowButton();
                }
                finally
                {
                    // The loader is hidden even when showLoader was false, so a loader shown
                    // elsewhere can be cleared here too.
                    ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Utility.ShowLoader(false, RequireActivity());
                }
            }
        }

        /// <summary>
        /// Sends back-button cancellation through Dismiss too, so a hosting MainActivity still
        /// refreshes.
        /// </summary>
        public override void OnCancel(IDialogInterface dialog)
        {
            base.OnCancel(dialog);

            Dismiss();
        }

        private bool AtLeastTwoSims()
        {
            return simListMy != null && simListMy.Count() > 1;
        }

        private void ButtonDiscoverServiceAction(object sender, EventArgs e)
        {
            Utility.OpenWebUrl(response?.LinkInformativo?.LinkInfo);
        }

        /// <summary>
        /// The section to open is derived from the stored response type, so a click before any
        /// response passes a null type.
        /// </summary>
        private void ButtonWalletSharedAction(object sender, EventArgs e)
        {
            Intent intent = WalletSharingActivity.CreateIntentForSection(this.Context, WalletSharingInfoButtonDto.GetWalletTypeEnum(response?.Type));
            this.Context.StartActivity(intent);
        }

        private void HandleConfiguraWallet()
        {
            containerBtn.Visibility = ViewStates.Visible;
            btnWalletShared.Text = GetString(Resource.String.simselector_confiragzionewallet_button);
        }

        private void HandleAttivaWallet()
        {
            containerBtn.Visibility = ViewStates.Visible;
            btnWalletShared.Text = GetString(Resource.String.simselector_attivawallet_button);
        }

        /// <summary>
        /// Leaves only the discover-service button and removes its separator. The attiva and
        /// configura handlers don't make these visible again.
        /// </summary>
        private void HandleShowOnlyInfoButton()
        {
            containerBtn.Visibility = ViewStates.Visible;
            btnWalletShared.Visibility = ViewStates.Gone;
            separator.Visibility = ViewStates.Gone;
        }

        private void HandleNoShowButton()
        {
            containerBtn.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// The SIM list is read from UserSimLogic here, not from the simList field. The adapter
        /// gets a callback that reloads wallet sharing with or without the loader, and the returned
        /// task is not awaited.
        /// </summary>
        private void SetupComponents()
        {
            btnClose.Click += BtnClose_Click;
            SetCloseIcon(Resource.Drawable.ic_cancel);

            btnRecharge.Click += BtnRecharge_Click;
            btnEditNickname.Click += BtnEditNickname_Click;

            simListMy = UserSimLogic.Instance.Get().ToArray();

            UserSimLogic.Instance.SetDefaultNumberInList(simListMy);

            adapter = new SimSelectorListAdapter(Activity, showLoader => SetupWalletSharing(showLoader));
            adapter.UpdateAdapter(simListMy);

            lvSimList.Adapter = adapter;

            // Takes the SIM from the adapter at the tapped position, stores it as the app-wide
            // selection and then tells listeners through the broadcast before redrawing.
            lvSimList.ItemClick += (sender, e) =>
            {
                UserSim selectedSim = (lvSimList.Adapter as SimSelectorListAdapter)[e.Position];
                UserSimLogic.Instance.SetSelectedSim(selectedSim);

                Intent intent = new Intent("renlaria.content.intent.CHANGE_USER_SIM_SELECTED");
                activity.SendBroadcast(intent);

                RefreshUi();

                SetupWalletSharing();
            };

            RefreshSelectedSim(SelectedSim);
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            Dismiss();
        }

        /// <summary>
        /// Works only inside MainActivity. From any other host the tap does nothing and the dialog
        /// stays open.
        /// </summary>
        private void BtnRecharge_Click(object sender, EventArgs e)
        {
            if (Activity is MainActivity)
            {
                (Activity as MainActivity).GoToRecharge();
                this.Dismiss();
            }
        }

        /// <summary>
        /// After the nickname is saved, the dialog is redrawn and the same SIM-change broadcast is
        /// sent, so other screens pick up the new name.
        /// </summary>
        private void BtnEditNickname_Click(object sender, EventArgs e)
        {
            UserNicknameEditorDialog.NewInstance(Activity, SelectedSim, () =>
            {
                RefreshUi();

                Intent intent = new Intent("renlaria.content.intent.CHANGE_USER_SIM_SELECTED");
                activity.SendBroadcast(intent);

            }).Show(Activity.SupportFragmentManager, "UserNicknameEditorDialog");
        }

        /// <summary>
        /// Re-reads the SIMs and finds the selected one again by phone number to show its updated
        /// fields. If it is no longer in the list, the previous SelectedSim object is shown.
        /// </summary>
        public void RefreshUi()
        {
            Activity.RunOnUiThread(() =>
            {
                UserSim[] simListUpdated = UserSimLogic.Instance.Get().ToArray();

                if (simListUpdated != null)
                {
                    UserSim newSelectedSim = simListUpdated.Where(q => q.PhoneNumber == SelectedSim.PhoneNumber).FirstOrDefault();

                    RefreshSelectedSim(newSelectedSim ?? SelectedSim);

                    adapter.UpdateAdapter(simListUpdated);
                }
            });
        }

        /// <summary>
        /// A null SIM leaves the previous details on screen.
        /// </summary>
        private void RefreshSelectedSim(UserSim selectedSim)
        {
            if (selectedSim != null)
            {
                tvNickName.Text = selectedSim.NickName;
                tvActivationDate.Text = selectedSim.ActivationDate;
                tvExpirationDate.Text = selectedSim.ExpirationDate;
                tvTariffPlanName.Text = selectedSim.TariffPlanName;
                tvPukCode.Text = selectedSim.Puk;
            }
        }

        /// <summary>
        /// The host refresh runs before the base dismissal, for the close button, recharge,
        /// cancellation and any other caller.
        /// </summary>
        public override void Dismiss()
        {
            if (Activity != null && Activity is MainActivity)
            {
                (Activity as MainActivity).RefreshDataAfterChangeSim();
            }
            base.Dismiss();
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
        }

        /// <summary>
        /// Wallet button info is fetched again, with the loader, every time the dialog resumes.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            SetupWalletSharing();
        }
    }
}
