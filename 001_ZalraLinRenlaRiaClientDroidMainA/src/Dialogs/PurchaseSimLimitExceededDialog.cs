/*
 * Tells the user they have reached the SIM purchase limit and offers to share a message or close.
 * NewInstance keeps the limit and the sharing text. OnCreateView finds the views, moves the
 * content below the close icon and calls SetupComponents. SetupComponents builds the text from the
 * current user and wires both buttons.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Enumerators;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using System;
using System.Text;
using static AndroidX.ConstraintLayout.Widget.ConstraintLayout;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs
{
    public class PurchaseSimLimitExceededDialog : BaseRenlaRiaDialog
    {
        public const string DialogTag = nameof(PurchaseSimLimitExceededDialog);

        int mSimLimit;
        SharingInfoDto mSharingInfo;

        TextView tvSimLimit;
        Button btnShare;
        Button btnClose;

        protected override int ContentLayoutId => Resource.Layout.dialog_purchase_sim_limit_exceeded;
        protected override string Title => GetString(Resource.String.purchase_sim_limit_exceeded_title);
        protected override RenlaRiaThemeEnum DialogTheme => RenlaRiaThemeEnum.Dark;

        public static PurchaseSimLimitExceededDialog NewInstance(Context context, int simLimit, SharingInfoDto sharingInfo)
        {
            var fragment = new PurchaseSimLimitExceededDialog(context)
            {
                mSimLimit = simLimit,
                mSharingInfo = sharingInfo
            };
            return fragment;
        }

        public PurchaseSimLimitExceededDialog(Context context) : base(context)
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            tvSimLimit = view.FindViewById<TextView>(Resource.Id.tvSimLimit);
            btnShare = view.FindViewById<Button>(Resource.Id.btnShare);
            btnClose = view.FindViewById<Button>(Resource.Id.btnClose);

            // The cast assumes vContent sits in a RelativeLayout; the params are assigned back so
            // the rule below ivClose takes effect.
            var layoutContainerParams = (RelativeLayout.LayoutParams)vContent.LayoutParameters;
            layoutContainerParams.AddRule(LayoutRules.Below, Resource.Id.ivClose);
            vContent.LayoutParameters = layoutContainerParams;

            SetupComponents();

            return view;
        }

        private void SetupComponents()
        {
            // GetMe is read when the view is built. The format string receives the user's first
            // name and the limit, so a limit of 3 fills the second placeholder with 3.
            var user = UserInfoLogic.Instance.GetMe();
            tvSimLimit.Text = GetString(Resource.String.purchase_sim_limit_exceeded_description, user.FirstName, mSimLimit);

            btnClose.Click += (sender, e) => Dismiss();

            btnShare.Click += (sender, e) =>
            {
                // ACTION_SEND with text/plain lets any app that accepts plain text receive the
                // subject and body. The chooser makes the user pick a target each time, titled
                // with share_dialog_title.
                Intent sharingIntent = new Intent(Intent.ActionSend);
                sharingIntent.SetType("text/plain");
                // mSharingInfo is read at click time, so it must be non-null by then.
                sharingIntent.PutExtra(Intent.ExtraSubject, mSharingInfo.Subject);
                sharingIntent.PutExtra(Intent.ExtraText, mSharingInfo.Description);
                // context here comes from the base dialog class.
                context.StartActivity(Intent.CreateChooser(sharingIntent, context.GetString(Resource.String.share_dialog_title)));

            };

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
