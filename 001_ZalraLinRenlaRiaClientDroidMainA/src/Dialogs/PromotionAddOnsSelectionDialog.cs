/*
 * Shows a light-themed dialog that hosts the add-on selection screen for a SIM's active
 * promotions. NewInstance stores the SIM, promotions, channel type and activation callback in
 * fields. OnCreateView then places the base content area below the close icon and puts a child
 * fragment built from those fields into the container. SetupDialog adds a rounded-top background
 * after the base setup.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Enumerators;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Helpers;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using System;
using static AndroidX.ConstraintLayout.Widget.ConstraintLayout;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs
{
    public class PromotionAddOnsSelectionDialog : BaseRenlaRiaDialog
    {
        private UserSim mUserSim;
        private Action mOnAddOnActive;
        private ActivePromotionDto[] mPromotions;
        private string mChannelType;

        public const string DialogTag = nameof(PromotionAddOnsSelectionDialog);

        protected override int ContentLayoutId => Resource.Layout.dialog_promotion_addons_selection;
        protected override string Title => GetString(Resource.String.title_promotion_addons_selection);
        protected override RenlaRiaThemeEnum DialogTheme => RenlaRiaThemeEnum.Light;

        /// <summary>
        /// Values are assigned after construction and read later by AddMainFragment, so they must
        /// be in place before the view is created; channelType may stay null.
        /// </summary>
        public static PromotionAddOnsSelectionDialog NewInstance(BaseRenlaRiaActivity context, UserSim userSim, ActivePromotionDto[] promotions, Action onAddOnActive, string channelType = null)
        {
            var fragment = new PromotionAddOnsSelectionDialog(context)
            {
                mUserSim = userSim,
                mOnAddOnActive = onAddOnActive,
                mPromotions = promotions,
                mChannelType = channelType
            };
            return fragment;
        }

        public PromotionAddOnsSelectionDialog(Context context) : base(context)
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            // The cast needs vContent to sit in a RelativeLayout. The Below rule keeps the content
            // under the close icon, and reassigning LayoutParameters applies the change.
            var layoutContainerParams = (RelativeLayout.LayoutParams)vContent.LayoutParameters;
            layoutContainerParams.AddRule(LayoutRules.Below, Resource.Id.ivClose);
            vContent.LayoutParameters = layoutContainerParams;

            AddMainFragment();

            return view;
        }

        private void AddMainFragment()
        {
            // Replace, rather than Add, removes any fragment already in vContainerToAdd, so
            // calling this again still leaves one selection fragment. The callback is handed to
            // the fragment unchanged.
            ChildFragmentManager
               .BeginTransaction()
               .Replace(Resource.Id.vContainerToAdd, PromotionAddOnsSelectionFragment.NewInstance(mUserSim, mPromotions, mChannelType, mOnAddOnActive))
               .Commit();
        }

        protected override void SetupDialog()
        {
            // The base setup runs first, so the background image set next is applied after it.
            base.SetupDialog();

            SetWindowBackgroundImage(Resource.Drawable.bg_default_rounded_top_light);
        }
    }
}
