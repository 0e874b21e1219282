/*
 * Shows a list of period names in an alert dialog and reports the index of the tapped item through
 * a callback. NewInstance fills the fields directly and also copies the names into the fragment
 * arguments. This lets OnCreateDialog read the names back when the instance came from the
 * parameterless constructor and the fields are empty. A listener attached through
 * SetDismissListener is told to stop its timer at once and is notified each time the fragment
 * stops.
 */
using Android.App;
using Android.Content;
using Android.OS;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Enumerators;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.Fragment;
using Android.Content.Res;
using System;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Exceptions;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs
{
    public class PeriodSelectorDialog : AndroidX.Fragment.App.DialogFragment
    {
        public const string DialogTag = "PeriodSelectorDialog";

        Activity context;
        string[] periodNames;
        Action<int> onCompleted;
        IDismissListener dismissListener;

        public static PeriodSelectorDialog NewInstance(Activity context,
            string[] periodNames,
            Action<int> onCompleted)
        {
            var dialog = new PeriodSelectorDialog(context)
            {
                context = context,
                periodNames = periodNames,
                onCompleted = onCompleted
            };

            // Only the names go into the bundle; the callback and the context are not stored
            // there.
            var args = new Bundle();
            args.PutStringArray(PeriodNamesKey, periodNames);
            dialog.Arguments = args;

            return dialog;
        }

        const string PeriodNamesKey = "period_names";

        /// <summary>
        /// Used when the fragment is created without NewInstance; periodNames then comes only from
        /// Arguments.
        /// </summary>
        public PeriodSelectorDialog()
        {
        }

        private PeriodSelectorDialog(Activity context)
        {
            this.context = context;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            // Falls back to the arguments only when NewInstance did not set the field.
            if (periodNames == null)
                periodNames = Arguments?.GetStringArray(PeriodNamesKey);

            // Prefers the activity passed to NewInstance and uses the hosting Activity when that
            // field is null.
            AlertDialog.Builder builder = new AlertDialog.Builder(context ?? Activity);

            View customTitleView = LayoutInflater.From(Activity).Inflate(Resource.Layout.fragment_promotion_available_title, null);
            customTitleView.FindViewById<TextView>(Resource.Id.tvTitle).SetText(Resource.String.period_selector_title);

            builder
                .SetCustomTitle(customTitleView)
                .SetItems(periodNames, (senser, e) => onCompleted?.Invoke(e.Which));

            return builder.Create();
        }

        public override void OnStop()
        {
            base.OnStop();
            // Fires on every stop, not only after a list item is chosen.
            dismissListener?.DismissDialogEvent();
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
        }

        public void SetDismissListener(IDismissListener dismissListener)
        {
            this.dismissListener = dismissListener;
            // Stops the timer as soon as a listener is attached, before OnStop reports the
            // dismissal.
            dismissListener?.StopTimerEvent();
        }
    }
}
