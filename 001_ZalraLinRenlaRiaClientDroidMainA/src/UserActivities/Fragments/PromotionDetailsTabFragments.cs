/*
 * Builds the tab pages of a promotion's details from one GetPromotionDetails response. The
 * abstract base inflates a shared layout, renders the subclass's Text as HTML and lets the
 * subclass fill the list below, which it hides by default. The description tab shows the full
 * description or the other details. The tariff tab joins the tariff text and the tariff items. The
 * similar-promotions tab has no text, only a list of cards whose button opens the activation
 * dialog. Each NewInstance stores its arguments in fields of the new instance.
 */
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Adapters;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Enumerators;
using ZalraLin.RenlaRia.Common.Models;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.Promotions.GetPromotionDetails;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments
{
    // A tab of the promotion details: a text, and below it a list when the tab has one.
    public abstract class PromotionDetailsTabFragment : BaseRenlaRiaFragment
    {
        protected BaseRenlaRiaActivity mActivity;
        protected Response mPromotion;

        /// <summary>
        /// Read once in OnCreateView and rendered as HTML, so markup such as &lt;br/&gt; becomes a
        /// line break.
        /// </summary>
        protected abstract string Text { get; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_promotion_details_tab, container, false);
            view.FindViewById<TextView>(Resource.Id.tvPromotionDetailsText).TextFormatted = GeneralTools.FromHtml(Text);
            SetupList(view.FindViewById<RecyclerView>(Resource.Id.rvPromotionDetailsList));
            return view;
        }

        /// <summary>
        /// By default there is no list; only the similar-promotions tab overrides this.
        /// </summary>
        protected virtual void SetupList(RecyclerView list) => list.Visibility = ViewStates.Gone;
    }

    public class PromotionDetailsDescriptionFragment : PromotionDetailsTabFragment
    {
        private PromotionDetailsDescriptionTypeEnum mType;

        /// <summary>
        /// Only OtherDetails selects the other details; every other enum value shows the full
        /// description.
        /// </summary>
        protected override string Text => mType == PromotionDetailsDescriptionTypeEnum.OtherDetails ? mPromotion.OtherDetails : mPromotion.FullDescription;

        public static PromotionDetailsDescriptionFragment NewInstance(BaseRenlaRiaActivity activity, Response promotion, PromotionDetailsDescriptionTypeEnum type)
        {
            return new PromotionDetailsDescriptionFragment { mActivity = activity, mPromotion = promotion, mType = type };
        }
    }

    public class PromotionDetailsTariffFragment : PromotionDetailsTabFragment
    {
        /// <summary>
        /// The tariff text comes first, then one "Label: Value" line per item, all joined with
        /// &lt;br/&gt;. For example, text "Base" and one item ("Calls", "10") give
        /// "Base&lt;br/&gt;Calls: 10". A null Tariffs list leaves just the text.
        /// </summary>
        protected override string Text => string.Join("<br/>", new[] { mPromotion.TariffsDetails }.Concat((mPromotion.Tariffs ?? new Common.Proxies.Dtos.Shared.LabelValueItemDto[0]).Select(t => t.Label + ": " + t.Value)));

        public static PromotionDetailsTariffFragment NewInstance(BaseRenlaRiaActivity activity, Response promotion)
        {
            return new PromotionDetailsTariffFragment { mActivity = activity, mPromotion = promotion };
        }
    }

    // Similar promotions as cards, each opening its activation dialog.
    public class PromotionDetailsSimilarPromoFragment : PromotionDetailsTabFragment
    {
        private UserSim mUserSim;

        /// <summary>
        /// Empty text, so only the list shows in this tab.
        /// </summary>
        protected override string Text => string.Empty;

        public static PromotionDetailsSimilarPromoFragment NewInstance(BaseRenlaRiaActivity activity, Response promotion, UserSim userSim)
        {
            return new PromotionDetailsSimilarPromoFragment { mActivity = activity, mPromotion = promotion, mUserSim = userSim };
        }

        protected override void SetupList(RecyclerView list)
        {
            // The RecyclerView needs a layout manager before it can lay out any item.
            list.SetLayoutManager(new LinearLayoutManager(Activity) { Orientation = LinearLayoutManager.Vertical });
            // mActivity must be a BaseUserActivity for the cast. The adapter gets the similar
            // promotions, the SIM's number (null without a SIM) and the button label. Its click
            // shows the activation dialog for the clicked promotion and this SIM.
            list.SetAdapter(new PromotionGenericAdapter((BaseUserActivity)mActivity, mPromotion.SimilarPromotions, mUserSim?.PhoneNumber, GetString(Resource.String.availablePromotions_Activate), 0,
                (promotion, phoneNumber) => PromotionActivationDialog.NewInstance(mActivity, promotion, mUserSim).Show(mActivity.SupportFragmentManager, PromotionActivationDialog.DialogTag)));
        }
    }
}
