// Stand-in for radio groups (a tapped radio button checks itself and unchecks the others) and the platform
// namespaces the traffic screens import.
using System;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Widget
{
    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context) { }
        public RadioButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        /// <summary>
        /// Only a click reaches the group here, so setting Checked in code leaves the other buttons
        /// and CheckedRadioButtonId unchanged, unlike Android, whose group also hears that change.
        /// </summary>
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
}

namespace Java.Util.Jar { public static class Attributes { } }
namespace Android.Telephony { public class TelephonyManager : Java.Lang.Object { } }
namespace Android.InputMethodServices { public class InputMethodService : Java.Lang.Object { } }
