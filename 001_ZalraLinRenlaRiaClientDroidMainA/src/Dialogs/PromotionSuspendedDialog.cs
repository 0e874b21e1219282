/*
 * Tells the user a promotion is suspended and offers a recharge button. NewInstance fills in the
 * promotion name, an optional HTML description and the MainActivity. OnCreateView finds the views,
 * renders the description when present and moves the content under the close icon. SetupComponents
 * then writes the name and wires the button, which hands control back to MainActivity.GoToRecharge
 * before closing the dialog.
 */
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Enumerators;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Recharges;
using System;
using static AndroidX.ConstraintLayout.Widget.ConstraintLayout;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs
{
    public class PromotionSuspendedDialog : BaseRenlaRiaDialog
    {
        public const string DialogTag = nameof(PromotionSuspendedDialog);

        private string mPromotionName;

        private TextView tvPromotionName;
        private TextView tvPromotionDescription;
        private Button btnRecharge;

        /// <summary>
        /// Set only by NewInstance; the public constructor leaves it null. The recharge button
        /// dereferences it.
        /// </summary>
        MainActivity activity;
        string description;

        protected override int ContentLayoutId => Resource.Layout.dialog_promotion_suspended;
        protected override string Title => GetString(Resource.String.welcome_title);
        protected override RenlaRiaThemeEnum DialogTheme => RenlaRiaThemeEnum.Dark;


        public static PromotionSuspendedDialog NewInstance(MainActivity activity,string promotionName, string description = null)
        {
            var fragment = new PromotionSuspendedDialog(activity)
            {
                mPromotionName = promotionName,
                description = description,
                activity = activity
            };
            return fragment;
        }

        public PromotionSuspendedDialog(Context context) : base(context)
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            tvPromotionName = view.FindViewById<TextView>(Resource.Id.tvPromotionName);
            tvPromotionDescription = view.FindViewById<TextView>(Resource.Id.tvPromotionDescription);

            // A null or empty description keeps the layout's own text; otherwise the HTML is
            // parsed into styled text.
            if (!string.IsNullOrEmpty(description))
            {
                tvPromotionDescription.TextFormatted = GeneralTools.FromHtml(description);
            }
            // Set even without a description, so links in whichever text is shown respond to taps.
            tvPromotionDescription.MovementMethod = LinkMovementMethod.Instance;
           
            btnRecharge = view.FindViewById<Button>(Resource.Id.btnRecharge);

            // The cast assumes a RelativeLayout parent. Placing the content below ivClose keeps
            // the close icon from overlapping it.
            var layoutContainerParams = (RelativeLayout.LayoutParams)vContent.LayoutParameters;
            layoutContainerParams.AddRule(LayoutRules.Below, Resource.Id.ivClose);
            vContent.LayoutParameters = layoutContainerParams;


            SetupComponents();

            return view;
        }

        private void SetupComponents()
        {
            tvPromotionName.Text = mPromotionName;

            btnRecharge.Click += (sender, e) =>
            {
                // Navigates first and then dismisses this dialog.
                activity.GoToRecharge();
                Dismiss();
            };
        }

        public void RefreshUi(GetOnlineRechargeInfo.Response data)
        {


        }

        public override void Dismiss()
        {
            base.Dismiss();
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
        }
    }
}
