/*
 * Clickable text span that forwards clicks to an assignable delegate and draws without an
 * underline.
 */
using System;
using Android.Text;
using Android.Text.Style;
using Android.Views;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils
{
    public class LinkClickableSpan : ClickableSpan
    {
        public Action<View> Click;
        public override void UpdateDrawState(TextPaint ds)
        {
            base.UpdateDrawState(ds);
            // Cleared after the base call applies the link styling, so the link color stays but
            // the underline does not.
            ds.UnderlineText = false;
        }

        public override void OnClick(View view)
        {
            // With no delegate assigned, a click does nothing.
            if (Click != null)
            {
                Click.Invoke(view);
            }
        }
    }
}
