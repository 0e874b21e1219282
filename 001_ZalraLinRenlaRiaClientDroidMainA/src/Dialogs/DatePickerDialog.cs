/*
 * Shows the platform date picker as a retained dialog fragment and passes the chosen date to a
 * caller-supplied callback. NewInstance saves the starting date as ticks in the fragment
 * arguments, and OnCreateDialog reads it back from there when building the picker. OnDateSet
 * rebuilds a DateTime from the picker's values and calls the handler. An optional dismiss listener
 * has its timer stopped when it is attached, and it is told about dismissal from both Dismiss and
 * OnStop, so it can be notified more than once.
 */
using Android.App;
using Android.OS;
using Android.Util;
using AndroidX.Fragment.App;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using System;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs
{
    public class DatePickerDialog : AndroidX.Fragment.App.DialogFragment, Android.App.DatePickerDialog.IOnDateSetListener
    {
        public const string DialogTag = nameof(DatePickerDialog);

        private string TAG { get { return "RenlaRia"; } }

        private DateTime selectedDate;

        /// <summary>
        /// Defaults to an empty delegate, so an instance built without NewInstance does nothing
        /// when a date is set instead of calling a null handler.
        /// </summary>
        private Action<DateTime> _dateSelectedHandler = delegate { };

        private IDismissListener dismissListener;

        private const string SelectedDateKey = "selectedDateTicks";

        public static DatePickerDialog NewInstance(DateTime selectedDate, Action<DateTime> onDateSelected)
        {
            // The callback can't go into the Bundle, so it only lives on this instance; only the
            // date is stored in Arguments.
            var dialog = new DatePickerDialog() { _dateSelectedHandler = onDateSelected, selectedDate = selectedDate };
            var args = new Bundle();
            args.PutLong(SelectedDateKey, selectedDate.Ticks);
            dialog.Arguments = args;
            // Retaining the instance keeps the in-memory callback across configuration changes,
            // because a recreated fragment would lose it.
            dialog.RetainInstance = true;
            return dialog;
        }

        public static DatePickerDialog NewInstance(Action<DateTime> onDateSelected)
        {
            return NewInstance(DateTime.Now, onDateSelected);
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            // Arguments take priority over the field, so the date comes from the saved ticks even
            // if the field was reset.
            if (Arguments != null && Arguments.ContainsKey(SelectedDateKey))
            {
                selectedDate = new DateTime(Arguments.GetLong(SelectedDateKey));
            }
            // The platform picker counts months from zero. For 15 March, Month 3 is passed as 2.
            return new Android.App.DatePickerDialog(Activity, Resource.Style.DialogTheme, this, selectedDate.Year, selectedDate.Month - 1, selectedDate.Day);
        }

        public void OnDateSet(Android.Widget.DatePicker view, int year, int monthOfYear, int dayOfMonth)
        {
            // Turns the zero-based month back into a calendar month. A monthOfYear of 2 becomes 3,
            // meaning March.
            DateTime selectedDateTemp = new DateTime(year, (monthOfYear + 1), dayOfMonth);
            Log.Debug(TAG, selectedDateTemp.ToLongDateString());

            _dateSelectedHandler(selectedDateTemp);
        }

        /// <summary>
        /// Attaching a listener immediately stops its timer, so the timer stays paused while the
        /// dialog is showing.
        /// </summary>
        public void SetDismissListener(IDismissListener dismissListener)
        {
            this.dismissListener = dismissListener;

            if (dismissListener != null)
            {
                dismissListener.StopTimerEvent();
            }
        }

        public override void Dismiss()
        {
            base.Dismiss();

            dismissListener?.DismissDialogEvent();
        }

        public override void OnStop()
        {
            base.OnStop();

            dismissListener?.DismissDialogEvent();
        }

    }
}
