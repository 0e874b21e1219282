/*
 * Shows the outcome of a recharge in a dialog. On success it shows a header with phone, card and
 * amount details; on failure it shows a header with the messages carried in the result.
 * NewInstance pairs the dialog with a RechargeSuccessPresenter built from the same
 * RechargeResultDto and stores the recharge type and payment id. OnCreateView binds every view and
 * wires the home and chat actions, and only then calls presenter.OnReady. RefreshUi fills the
 * header, promotions and automatic-recharge sections from data and relies on those views already
 * being bound. The navigation methods open a screen in a MainActivity host and close the dialog,
 * while cancelling or calling Dismiss sends that host to its dashboard.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Adapters;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Enumerators;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Helpers;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Functionality.Recharge.Tabs.Single.Success;
using ZalraLin.RenlaRia.Common.Functionality.Recharge.Tabs.Single.Success.MVP;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Tabs.Single.Payment.Dialog
{
    public class RechargeCompletedDialog : BaseRenlaRiaDialog, IRechargeSuccessView
    {

        #region CONSTRUCTORS
        /// <summary>
        /// NewInstance builds every dialog through this constructor, keeping the host for the
        /// navigation check in GoToRechargeAutomatic.
        /// </summary>
        public RechargeCompletedDialog(BaseRenlaRiaActivity activity) : base(activity)
        {
            this.activity = activity;
        }

        public RechargeCompletedDialog()
        {
        }
        #endregion

        #region INITIALIZATION

        public const string DialogTag = "RechargeCompletedDialog";

        private Button btnBackToHomePage;

        private TextView tvPhoneNumber;
        private TextView tvCardNumber;
        private TextView tvCardAmount;
        private TextView tvFooterSuccess;
        private TextView tvFooterFailure;
        private TextView tvAmountCurrency;

        private LinearLayout llAdvertisingPromotionsContainer;
        private TextView tvAdvertisingPromotionsTitle;
        private ListView lvAdvertisingPromotions;
        private LinearLayout llAdvertisingRechargeContainer;
        private TextView tvAdvertisingRechargeTitle;
        private ListView lvAdvertisingRecharge;

        private LinearLayout llListsContainer;

        private TextView tvHeaderTitleSuccess;
        private TextView tvHeaderDescriptionSuccess;

        private TextView tvHeaderTitleFailure;
        private TextView tvHeaderDescriptionFailure;

        private ScrollView svContainer;

        private LinearLayout llSuccessInfoContainer;
        private LinearLayout llFailureInfoContainer;

        /// <summary>
        /// Ricarica instance to show
        /// </summary>
        private RechargeResultDto data;

        /// <summary>
        /// Recharge type
        /// </summary>
        private Common.Enumerators.RechargeTypeEnum rechargeType;

        /// <summary>
        /// Paypal/Satispay presenter
        /// </summary>
        public IRechargeSuccessPresenter presenter;

        /// <summary>
        /// Id of the payment owning this instance
        /// </summary>
        public int paymentId;

        /// <summary>
        /// Host given at construction; it is used only for the check in GoToRechargeAutomatic,
        /// while the navigation calls themselves go through context.
        /// </summary>
        public BaseRenlaRiaActivity activity;

        /// <summary>
        /// XML Content layout id
        /// </summary>
        protected override int ContentLayoutId => Resource.Layout.layout_recharge_completed;

        /// <summary>
        /// Dependent on recharge type
        /// </summary>
        protected override string Title
        {
            // Null data counts as failure, so a dialog without a result shows the failure title.
            get
            {
                if (IsSuccess())
                {
                    return GetString(Resource.String.recharge_completed_title_success);
                }
                else
                {
                    return GetString(Resource.String.recharge_completed_title_failure);
                }
            }
        }

        protected override RenlaRiaThemeEnum DialogTheme => RenlaRiaThemeEnum.DarkTYP;
        #endregion

        #region SETUP

        /// <summary>
        /// Returns new instance of the dialog. Custom constructor is necessary maybe in other dialogs
        /// </summary>
        /// <returns></returns>
        public static RechargeCompletedDialog NewInstance(
        BaseRenlaRiaActivity activity,
        RechargeResultDto data,
        RechargeTypeEnum rechargeType,
        int paymentId = -1)
        {
            // The presenter gets the same dto that SetData stores, so the view and the presenter
            // work from one result; paymentId is -1 when the caller gives none.
            RechargeCompletedDialog frag = new RechargeCompletedDialog(activity);

            frag.presenter = new RechargeSuccessPresenter(frag, data);

            frag.SetData(data);

            frag.rechargeType = rechargeType;
            frag.paymentId = paymentId;

            return frag;
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = base.OnCreateView(inflater, container, savedInstanceState);

            svContainer = view.FindViewById<ScrollView>(Resource.Id.success_sv_container);

            llSuccessInfoContainer = view.FindViewById<LinearLayout>(Resource.Id.success_ll_success_info_container);
            llFailureInfoContainer = view.FindViewById<LinearLayout>(Resource.Id.success_ll_failure_info_container);

            btnBackToHomePage = view.FindViewById<Button>(Resource.Id.success_btn_back_to_home);

            tvPhoneNumber = view.FindViewById<TextView>(Resource.Id.success_tv_phone_number);
            tvCardNumber = view.FindViewById<TextView>(Resource.Id.success_tv_card_number);
            tvCardAmount = view.FindViewById<TextView>(Resource.Id.success_tv_card_amount);
            tvFooterSuccess = view.FindViewById<TextView>(Resource.Id.success_tv_chat_footer);
            tvFooterFailure = view.FindViewById<TextView>(Resource.Id.failure_tv_chat_footer);
            tvAmountCurrency = view.FindViewById<TextView>(Resource.Id.success_tv_card_amount_currency);

            llAdvertisingPromotionsContainer = view.FindViewById<LinearLayout>(Resource.Id.success_ll_advertising_promotions_container);
            tvAdvertisingPromotionsTitle = view.FindViewById<TextView>(Resource.Id.success_tv_advertising_promotions_title);
            lvAdvertisingPromotions = view.FindViewById<ListView>(Resource.Id.success_lv_advertising_promotions);
            llAdvertisingRechargeContainer = view.FindViewById<LinearLayout>(Resource.Id.success_ll_advertising_recharge_container);
            tvAdvertisingRechargeTitle = view.FindViewById<TextView>(Resource.Id.success_tv_advertising_recharge_title);
            lvAdvertisingRecharge = view.FindViewById<ListView>(Resource.Id.success_lv_advertising_recharge);

            llListsContainer = view.FindViewById<LinearLayout>(Resource.Id.success_ll_lists_container);

            tvHeaderTitleSuccess = view.FindViewById<TextView>(Resource.Id.success_tv_header_title);
            tvHeaderDescriptionSuccess = view.FindViewById<TextView>(Resource.Id.success_tv_header_description);

            tvHeaderTitleFailure = view.FindViewById<TextView>(Resource.Id.failure_tv_header_title);
            tvHeaderDescriptionFailure = view.FindViewById<TextView>(Resource.Id.failure_tv_header_description);

            // Places the base dialog's content below the header progress bar; the cast requires
            // vContent to sit in a RelativeLayout.
            RelativeLayout.LayoutParams layoutParams = (RelativeLayout.LayoutParams)vContent.LayoutParameters;
            layoutParams.AddRule(LayoutRules.Below, Resource.Id.in_app_header_progress_bar);
            vContent.LayoutParameters = layoutParams;

            // Click wiring and OnReady come after all FindViewById calls, so every field is bound
            // before the presenter is told the view is ready.
            SetupComponents();

            presenter?.OnReady();

            return view;
        }

        private void SetupComponents()
        {
            // Returns the content to the top each time the view is created.
            svContainer.SmoothScrollTo(0, 0);

            btnBackToHomePage.Click += (sender, e) =>
            {
                GoToHome();
            };

            tvFooterSuccess.Click += (sender, e) =>
            {
                GoToChat();
            };

            tvFooterFailure.Click += (sender, e) =>
            {
                GoToChat();
            };
        }

        public override void Dismiss()
        {
            // Closing through this override also sends a MainActivity host to its dashboard.
            base.Dismiss();
            (context as MainActivity)?.GoToDashboard();
        }

        public override void OnResume()
        {
            base.OnResume();
            ChatAlertHelper.RemoveChatAlertTrigger(Activity);
        }

        public RechargeCompletedDialog SetButtonCaption(string caption)
        {
            return this;
        }

        /// <summary>
        /// Sets data to show
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public RechargeCompletedDialog SetData(RechargeResultDto data)
        {
            // Only stores the dto; nothing is redrawn until RefreshUi runs.
            this.data = data;
            return this;
        }

        #endregion

        #region UI

        /// <summary>
        /// Each section reads data on its own and shows or hides its own container, so the three
        /// calls do not depend on each other's results.
        /// </summary>
        public void RefreshUi()
        {
            SetHeaderSection();
            SetPromotionSection();
            SetAdvertisingSection();
        }

        private void SetHeaderSection()
        {
            if (IsSuccess())
            {
                SetSuccessInfoSection();

                llSuccessInfoContainer.Visibility = ViewStates.Visible;
                llFailureInfoContainer.Visibility = ViewStates.Gone;
            }
            else
            {
                SetFailureInfoSection();

                llSuccessInfoContainer.Visibility = ViewStates.Gone;
                llFailureInfoContainer.Visibility = ViewStates.Visible;

                // Because && binds tighter than ||, this holds when data is null or when both the
                // promotions list and the automatic-recharge section are off. Then the lists
                // container is hidden and the failure block is pulled up by a 250px negative top
                // margin. The new match-parent params replace any margins set in the layout XML.
                if (data != null && !data.showSezioneRicaricaAutomatica && !data.showListaPromoAttivabili
                    || data == null) //#Entr-12777 gestire complilazione dati di default in caso di null
                {
                    LinearLayout.LayoutParams layoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                    layoutParams.TopMargin = -250;
                    llFailureInfoContainer.LayoutParameters = layoutParams;

                    llListsContainer.Visibility = ViewStates.Gone;
                }
            }
        }

        private void SetFailureInfoSection()
        {
            string failureMessageTitle = data?.messageTitle;
            string failureMessageDescription = data?.messageDescription;

            // Texts are replaced only when non-empty, so the layout's default failure title and
            // description stay when data is null or its messages are blank.
            if (!string.IsNullOrEmpty(failureMessageTitle))
            {
                tvHeaderTitleFailure.Text = failureMessageTitle;
            }

            if (!string.IsNullOrEmpty(failureMessageDescription))
            {
                tvHeaderDescriptionFailure.Text = failureMessageDescription;
            }
        }

        private bool IsSuccess()
        {
            // A null dto is treated as a failed recharge.
            return data != null && data.successRicarica;
        }

        private void SetSuccessInfoSection()
        {
            // Runs only after IsSuccess returned true, so data is non-null here; fields missing
            // from the dto leave the matching views empty.
            tvHeaderTitleSuccess.Text = data?.messageTitle;
            tvHeaderDescriptionSuccess.Text = data?.messageDescription;
            tvPhoneNumber.Text = data?.PhoneNumber;
            tvCardNumber.Text = data?.CardPan;
            tvCardAmount.Text = data?.Amount?.Value;
            tvAmountCurrency.Text = data?.Amount?.Currency;
        }

        private void SetPromotionSection()
        {
            // The promotions list gets an adapter only when the flag is set; the adapter shares
            // the presenter and the recharged phone number.
            if (data != null && data.showListaPromoAttivabili)
            {
                llAdvertisingPromotionsContainer.Visibility = ViewStates.Visible;
                tvAdvertisingPromotionsTitle.Text = data?.PromotionsTitle;
                lvAdvertisingPromotions.Adapter = new RechargeCompletedAdapter(Activity, data?.Promotions?.ToArray(), presenter, data?.PhoneNumber, false);
            }
            else
            {
                llAdvertisingPromotionsContainer.Visibility = ViewStates.Gone;
            }
        }

        private void SetAdvertisingSection()
        {
            if (data != null && data.showSezioneRicaricaAutomatica)
            {
                // The automatic-recharge offer is a single element, wrapped in a one-item list so
                // the same adapter type can show it; it is passed true where the promotions list
                // passes false.
                List<AdvertisingPromotionElementDto> automaticRechargeList = new List<AdvertisingPromotionElementDto>();
                automaticRechargeList.Add(data?.AutomaticRecharge);

                llAdvertisingRechargeContainer.Visibility = ViewStates.Visible;
                tvAdvertisingRechargeTitle.Text = data?.RechargesSectionTitle;
                lvAdvertisingRecharge.Adapter = new RechargeCompletedAdapter(Activity, automaticRechargeList?.ToArray(), presenter, data?.PhoneNumber, true);
            }
            else
            {
                llAdvertisingRechargeContainer.Visibility = ViewStates.Gone;
            }
        }
        #endregion

        #region CALLBACK

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
        }

        public override void OnCancel(IDialogInterface dialog)
        {
            (context as MainActivity)?.GoToDashboard();
            // Dashboard navigation runs before the base cancel handling.
            base.OnCancel(dialog);
        }

        public void GoToHome()
        {
            (context as Activity)?.RunOnUiThread(
               () =>
               {
                   // Cancelling the dialog, rather than dismissing it, goes through OnCancel,
                   // which sends a MainActivity host to its dashboard.
                   Dialog.Cancel();
               });
        }

        private void GoToChat()
        {
            (context as MainActivity)?.GoToActivityChat(true);

            (context as Activity)?.RunOnUiThread(
              () =>
              {
                  // Chat navigation starts first, then the dialog closes on the UI thread.
                  Dialog.Dismiss();
              });
        }

        public void GoToRechargeAutomatic()
        {
            // Navigates and closes only when the check passes for the stored activity; otherwise
            // the dialog stays open.
            if (AppSemplifiedLogic.Instance.CheckNavigationSection(activity))
            {
                (context as MainActivity)?.GoToRechargeAuto();

                (context as Activity)?.RunOnUiThread(
                   () =>
                   {
                       Dialog.Dismiss();
                   });
            }
        }


        /// <summary>
        /// item must not be null: its PromotionId picks the detail screen that opens before the
        /// dialog closes.
        /// </summary>
        public void GoToOfferDetail(AdvertisingPromotionElementDto item)
        {
            (context as MainActivity)?.GoToActivityDetailPromo(item.PromotionId);

            (context as Activity)?.RunOnUiThread(
                () =>
                {
                    Dialog.Dismiss();
                });
        }
        #endregion
    }
}
