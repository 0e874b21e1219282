/*
 * Shows an alert whose content is only a title view, with the text taken from a string resource
 * id. NewInstance keeps the activity, title id and callback in fields. It also writes the title id
 * to Arguments, so a rebuilt fragment can still show the title.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Enumerators;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Helpers;
using ZalraLin.RenlaRia.Common.Models;
using System;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs
{
    public class UserAlertsTypesSelectorDialog : DialogFragment
    {
        public const string DialogTag = nameof(UserAlertsTypesSelectorDialog);

        Activity context;
        private int resIdDescription;
        Action onCompleted;

        public static UserAlertsTypesSelectorDialog NewInstance(Activity context, int resIdDescription, Action onCompleted)
        {
            var fragment = new UserAlertsTypesSelectorDialog(context)
            {
                context = context,
                resIdDescription = resIdDescription,
                onCompleted = onCompleted

            };
            fragment.Arguments = new Bundle();
            // Stored under the field's name, which is the same key OnCreateDialog reads back.
            fragment.Arguments.PutInt(nameof(resIdDescription), resIdDescription);
            return fragment;
        }

        public UserAlertsTypesSelectorDialog()
        {
        }

        private UserAlertsTypesSelectorDialog(Activity context)
        {
            this.context = context;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            if (Arguments != null)
                resIdDescription = Arguments.GetInt(nameof(resIdDescription), resIdDescription);
            // Built with the hosting Activity and the AlertDialogTheme style rather than the
            // stored context field.
            var builder = new AlertDialog.Builder(Activity, Resource.Style.AlertDialogTheme);

            var view = LayoutInflater.From(Activity).Inflate(Resource.Layout.subviews_recharge_bank_transfer_dropdown_menu, null);
            view.FindViewById<TextView>(Resource.Id.tvTitle).SetText(resIdDescription);
            // The inflated layout is the whole content; no items or buttons are added.
            builder.SetView(view);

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
    }
}
