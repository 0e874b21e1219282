// Stand-in for the date picker dialog (its picker is a text field taking yyyy-MM-dd; button1 sets the date),
// table layouts, radio groups (a tapped radio button checks itself and unchecks the others), and the platform
// namespaces the traffic screens import.
using System;
using System.Globalization;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Widget
{
    public class DatePicker : EditText
    {
        public DatePicker(Context context) : base(context) { }
    }

    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context) { }
        public RadioButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public override bool PerformClick()
        {
            if (!Enabled) return false;
            Checked = true;
            (FindGroup() as RadioGroup)?.Check(this);
            return true;
        }
        View FindGroup() => (Parent as ViewGroup.Holder)?.Group;
    }

    public class RadioGroup : LinearLayout
    {
        public RadioGroup(Context context) : base(context) { }
        public RadioGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public int CheckedRadioButtonId { get; private set; } = -1;
        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        internal void Check(RadioButton button)
        {
            foreach (var other in Children) if (other is RadioButton r && r != button) r.Checked = false;
            CheckedRadioButtonId = button.Id;
            CheckedChange?.Invoke(this, new CheckedChangeEventArgs(button.Id));
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(int checkedId) { CheckedId = checkedId; }
            public int CheckedId { get; }
        }
    }

    public class TableLayout : LinearLayout
    {
        public TableLayout(Context context) : base(context) { }
        public TableLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class TableRow : LinearLayout
    {
        public TableRow(Context context) : base(context) { }
        public TableRow(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public override ViewGroup.LayoutParams GenerateLayoutParams() => new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);

        public new class LayoutParams : LinearLayout.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public int Span { get; set; }
        }
    }
}

namespace Android.App
{
    public class DatePickerDialog : AlertDialog
    {
        public interface IOnDateSetListener { void OnDateSet(DatePicker view, int year, int month, int dayOfMonth); }

        public DatePickerDialog(Context context, int themeResId, IOnDateSetListener listener, int year, int month, int dayOfMonth) : base(context)
        {
            var picker = new DatePicker(context) { Id = Android.Resource.Id.Edit, Text = new DateTime(year, month + 1, dayOfMonth).ToString("yyyy-MM-dd") };
            var ok = new Button(context) { Id = Android.Resource.Id.Button1, Text = "OK" };
            ok.Click += (s, e) =>
            {
                Dismiss();
                if (DateTime.TryParseExact(picker.Text, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var d)) listener.OnDateSet(picker, d.Year, d.Month - 1, d.Day);
            };
            AddContent(picker);
            AddContent(ok);
        }
    }
}

namespace Java.Util.Jar { public static class Attributes { } }
namespace Android.Telephony { public class TelephonyManager : Java.Lang.Object { } }
namespace Android.InputMethodServices { public class InputMethodService : Java.Lang.Object { } }
namespace Android.Views.InputMethods { public class InputMethodManager : Java.Lang.Object { } }

namespace Android.Views
{
    // The host lays nothing out: no global layout pass is ever announced.
    public class ViewTreeObserver : Java.Lang.Object
    {
        public event System.EventHandler GlobalLayout { add { } remove { } }
    }
}
