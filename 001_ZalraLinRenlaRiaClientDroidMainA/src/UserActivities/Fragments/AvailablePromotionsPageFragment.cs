/*
 * Shows one page of available promotions for a selected SIM as a vertical list, with a selector
 * for switching SIM when the user has more than one. NewInstance puts the activity, page data, SIM
 * and SIM-change callback straight into fields. OnCreateView restores the data, SIM and card width
 * from the saved bundle, binds the views, toggles the empty label and then calls SetupComponents
 * to build the adapter and the selector. Tapping a card either shows an incompatibility notice or
 * opens an activation dialog, which sends the request through _requestActivePromotionAction.
 */
using System;
using Android.OS;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Functionality.Promotions;
using ZalraLin.RenlaRia.Common.Functionality.Promotions.MVP;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Common.Utils;
using Square.Picasso;
using static Android.Views.View;
using Android.Webkit;
using Android.Widget;
using Android.Views;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Enumerators;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using AndroidX.RecyclerView.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Helpers;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Adapters;
using AndroidX.AppCompat.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs;
using System.Linq;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments
{
    public class AvailablePromotionsPageFragment : BaseRenlaRiaFragment
    {
        private View                                vSimSelector;
        private TextView                            tvSimSelectorNickname;
        private TextView                            _noItemsTv;
        private RecyclerView                        mPromotionsList;

        private UserSim                             mUserSim;
        private AvailablePromotionPageDto           mData;

        private BaseUserActivity                    mActivity;
        private PromotionGenericAdapter             mAdapter;
        private Action<UserSim>                     mOnUserSimChange;
        private int mCardWidth;

        protected override RenlaRiaThemeEnum Theme => RenlaRiaThemeEnum.Light;
        /// <summary>
        /// Bundle keys shared by OnSaveInstanceState and OnCreateView; the SIM is stored only by
        /// its phone number and looked up again through UserSimLogic on restore.
        /// </summary>
        private const string SAVED_INSTANCE_STATE_DATA          = "data";
        private const string SAVED_INSTANCE_STATE_CARD_WIDTH    = "card_width";
        private const string SAVED_INSTANCE_STATE_PHONE_NUMBER  = "phone_number";

        /// <summary>
        /// Passed to each activation dialog opened from this page, assigned right after the dialog
        /// is shown.
        /// </summary>
        public AvailablePromotionsFragment mainChild;


        /// <summary>
        /// Handed to PromotionActivationDialog; each call creates a new PromotionsPresenter for the
        /// given view and forwards a fresh RequestActivePromotion copied from the phone number,
        /// promotion id and title of the incoming request.
        /// </summary>
        private readonly Action<IPromotionsView, RequestActivePromotion> _requestActivePromotionAction
            = new Action<IPromotionsView, RequestActivePromotion>((presenterView, requestActivePromotion) =>
            {
                IPromotionsPresenter presenter = new PromotionsPresenter(presenterView);
                presenter.RequestActivePromotionAction(new RequestActivePromotion(requestActivePromotion.phoneNumber, requestActivePromotion.promotionId, requestActivePromotion.promotionTitle));


            });

        /// <summary>
        /// Fields are assigned directly, so the activity and callback are not part of the saved
        /// state and survive only while this instance lives.
        /// </summary>
        public static AvailablePromotionsPageFragment NewInstance(BaseUserActivity activity, AvailablePromotionPageDto data, UserSim userSim, Action<UserSim> onUserSimChange)
        {
            return new AvailablePromotionsPageFragment { mActivity = activity, mData = data, mUserSim = userSim, mOnUserSimChange = onUserSimChange};
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // On recreation the page data, SIM and card width come from the bundle written by
            // OnSaveInstanceState; if no phone number was saved, the lookup gets null.
            if (savedInstanceState != null)
            {
                this.mData          = savedInstanceState.GetObj<AvailablePromotionPageDto>(SAVED_INSTANCE_STATE_DATA);
                this.mUserSim       = UserSimLogic.Instance.GetByPhoneNumber(savedInstanceState.GetString(SAVED_INSTANCE_STATE_PHONE_NUMBER));
                this.mCardWidth     = savedInstanceState.GetInt(SAVED_INSTANCE_STATE_CARD_WIDTH);
            }

            // The attached activity takes precedence over the one passed to NewInstance, which is
            // not restored after recreation.
            if (Activity != null)
                this.mActivity = this.Activity as BaseUserActivity;

            View view = inflater.Inflate(Resource.Layout.fragment_promotion_page, container, false);
            vSimSelector        = view.FindViewById(Resource.Id.v_sim_selector);
            tvSimSelectorNickname = view.FindViewById<TextView>(Resource.Id.tv_sim_selector_nickname);
            mPromotionsList     = view.FindViewById<RecyclerView>(Resource.Id.rv_promotions);
            _noItemsTv          = view.FindViewById<TextView>(Resource.Id.promos_no_promotions_found);

            // Runs after the views are found because it toggles their visibility.
            ShowLabelNoItems();
            this.SetupComponents();
            return view;
        }

        /// <summary>
        /// Shows either the empty-state label or the list, never both, depending on the page data's
        /// IsShowNoPromotions flag.
        /// </summary>
        private void ShowLabelNoItems()
        {
            _noItemsTv.Visibility = this.mData.IsShowNoPromotions ? ViewStates.Visible : ViewStates.Gone;
            mPromotionsList.Visibility = this.mData.IsShowNoPromotions ? ViewStates.Gone : ViewStates.Visible;
        }

        /// <summary>
        /// Returns early without an activity or list, leaving the list without an adapter and the
        /// SIM selector without a click handler.
        /// </summary>
        private void SetupComponents()
        {
            if (this.mActivity == null || this.mPromotionsList == null)
                return;

            // Card width is the screen width minus the list's side padding; for example, a 1080 px
            // display with 24 px on each side gives 1032 px. This replaces any restored width.
            this.mCardWidth = DisplayHelper.GetDisplayWidth(this.mActivity) - this.mPromotionsList.PaddingLeft - this.mPromotionsList.PaddingRight;
            // The adapter's click callback receives the tapped promotion and a phone number, which
            // is resolved back to a UserSim for the activation dialog.
            this.mAdapter = new PromotionGenericAdapter(this.mActivity, this.mData?.Promotions, this.mUserSim?.PhoneNumber, GetString(Resource.String.availablePromotions_Activate), mCardWidth, (arg1, arg2) => 
            {
                // Promotions flagged with an incompatible tariff plan only get an informational
                // dialog and return before analytics or activation.
                if (arg1 != null && (arg1 as AvailablePromotionDto).HasIncompatibleTariffPlan)
                { 
                    new ConfirmationDialog.Builder(Context)
                        .SetTitle(Resource.String.attention_title)
                        .SetBody(Resource.String.availablePromotionsCard_PopUpIncompatibilityPromoBody)
                        .SetButtonText(Resource.String.ok)
                        .SetBodyPosition(1)
                        .SetBodyAlignment(1)
                        .SetDismissListener((this.Activity as MainActivity).chatAlertTrigger)
                        .Create()
                        .Show(((AndroidX.Fragment.App.FragmentActivity)Activity).SupportFragmentManager, nameof(ConfirmationDialog));
                    return;
                }
               
                // The analytics event is sent before the activation dialog opens, carrying the
                // promotion id or null.
                InterfacesResolver.Resolve<IAnalyticsHandler>().AttPromo(arg1?.Id);
                
                var dialog = PromotionActivationDialog.NewInstance(this.mActivity, arg1, UserSimLogic.Instance.GetByPhoneNumber(arg2), this._requestActivePromotionAction);
				dialog.SetDismissListener((this.Activity as MainActivity)?.chatAlertTrigger);
                dialog.Show(this.mActivity.SupportFragmentManager, "PromotionActivationDialog");
                dialog.mainChild = mainChild;
            });

            var manager = new LinearLayoutManager(this.Activity)
            {
                Orientation = LinearLayoutManager.Vertical
            };

            this.mPromotionsList.SetLayoutManager(manager);
            this.mPromotionsList.SetAdapter(mAdapter);
            // The item view cache keeps up to 20 off-screen cards bound rather than rebinding
            // them.
            this.mPromotionsList.HasFixedSize = true;
            this.mPromotionsList.SetItemViewCacheSize(20);

            // Without a SIM, the base fragment's DefaultNumber labels the selector.
            if(this.mUserSim != null)
                this.tvSimSelectorNickname.Text = this.mUserSim.NickName;
            else
                this.tvSimSelectorNickname.Text = this.DefaultNumber;

            // The selector dialog lists every SIM from UserSimLogic. Picking the current SIM does
            // nothing; otherwise the field and label change and the owner is told through
            // mOnUserSimChange. The adapter keeps the phone number it was built with.
            this.vSimSelector.Click += (sender, e) =>
            {
                var dialog = SimFastSelectorDialog.NewInstance(this.Activity, Resource.String.promotion_selectSim, this.mUserSim, UserSimLogic.Instance.Get(), obj =>
                {
                    if (!obj.Equals(this.mUserSim))
                    {
                        this.mUserSim = obj;

                        this.Activity.RunOnUiThread(() =>
                        {
                            this.tvSimSelectorNickname.Text = obj.NickName;
                        });

                        this.mOnUserSimChange?.Invoke(obj);
                    }
                });
				dialog.SetDismissListener((this.Activity as MainActivity).chatAlertTrigger);
                dialog.Show(FragmentManager, "SimFastSelectorDialog");
            };

            // The selector is hidden when the user has zero or one SIM, because there is nothing
            // to switch to.
            int simCount = UserSimLogic.Instance.Get().Count();

            if (simCount <= 1)
                vSimSelector.Visibility = ViewStates.Gone;
            else
                vSimSelector.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Data and phone number are written only when present, while the card width is always
        /// written.
        /// </summary>
        public override void OnSaveInstanceState(Bundle outState)
        {
            if (this.mData != null)
                outState.PutObj(SAVED_INSTANCE_STATE_DATA, this.mData);

            outState.PutInt(SAVED_INSTANCE_STATE_CARD_WIDTH, this.mCardWidth);

            if (this.mUserSim != null && this.mUserSim.PhoneNumber != null)
                outState.PutString(SAVED_INSTANCE_STATE_PHONE_NUMBER, this.mUserSim.PhoneNumber);

            base.OnSaveInstanceState(outState);
        }
    }
}
