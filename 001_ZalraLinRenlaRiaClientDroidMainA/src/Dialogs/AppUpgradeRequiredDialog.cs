/*
 * Shows a non-cancelable alert that asks the user to upgrade, with a custom title view, a message
 * and one positive button that opens the store through Utility.OpenStore. NewInstance keeps the
 * activity and the message in fields and also copies the message into Arguments. A fragment
 * rebuilt through the public parameterless constructor can therefore still read the message in
 * OnCreateDialog. OnCreateDialog runs before OnStart, which reads the context settled there and
 * recolors the positive button.
 */
using Android.App;
using Android.Content;
using AndroidX.Fragment.App;
using Android.OS;
using AndroidX.Core.Content;
using Android.Graphics;
using Android.Provider;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs
{
    public class AppUpgradeRequiredDialog : DialogFragment
    {
        public const string DialogTag = nameof(AppUpgradeRequiredDialog);

        Activity context;
        string inputMessage;

        /// <summary>
        /// If the message is empty or whitespace it is still stored, but OnCreateDialog then falls
        /// back to the common_upgrade_app_message string.
        /// </summary>
        public static AppUpgradeRequiredDialog NewInstance(Activity context, string inputMessage)
        {
            var fragment = new AppUpgradeRequiredDialog(context)
            {
                context = context,
                inputMessage = inputMessage
        };
            var args = new Bundle();
            args.PutString(nameof(inputMessage), inputMessage);
            fragment.Arguments = args;
            return fragment;
        }

        public AppUpgradeRequiredDialog()
        {
        }

        private AppUpgradeRequiredDialog(Activity context)
        {
            this.context = context;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            // After recreation the field is null, so the hosting Activity stands in. Later code,
            // including OnStart, relies on this assignment.
            context = context ?? Activity;
            // The Arguments copy wins when it is present; the field is used only when Arguments or
            // the key are missing.
            inputMessage = Arguments?.GetString(nameof(inputMessage)) ?? inputMessage;
            var builder = new AlertDialog.Builder(context);

            var view = LayoutInflater.From(context).Inflate(Resource.Layout.subviews_recharge_bank_transfer_dropdown_menu, null);
            view.FindViewById<TextView>(Resource.Id.tvTitle).SetText(Resource.String.common_upgrade_app_title);

            // A null, empty or whitespace message shows the common_upgrade_app_message resource;
            // any other text is shown as passed.
            var message = string.IsNullOrWhiteSpace(inputMessage) ? GetString(Resource.String.common_upgrade_app_message) : inputMessage;


            builder.SetCustomTitle(view)
            .SetMessage(message)
            .SetPositiveButton(Resource.String.common_upgrade_app_getnowbutton,
             (sender1, e2) =>
             {
                 Utility.OpenStore(context, null);
             });
            // Back press and outside taps cannot close the alert. The store button is the only
            // action, and tapping it also closes the alert, as AlertDialog buttons do by default.
            builder.SetCancelable(false);

            return builder.Create();
        }

        public override void Dismiss()
        {
            base.Dismiss();
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
        }

        public override void OnStart()
        {
            base.OnStart();
            // base.OnStart shows the dialog, and AlertDialog.GetButton returns null before that,
            // so the tint is applied only after the base call.
            var alertDialog = (AlertDialog)Dialog;
            var aButton = (TextView)alertDialog.GetButton((int)DialogButtonType.Positive);
            aButton.SetTextColor(new Color(ContextCompat.GetColor(context, Resource.Color.cc_green)));
        }
    }
}
