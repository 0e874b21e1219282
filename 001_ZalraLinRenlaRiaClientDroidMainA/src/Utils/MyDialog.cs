/*
 * Builds the loader dialog without showing it; the caller shows and dismisses it.
 */
using Android.App;
using Android.Widget;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils
{
    // The full-screen loader with its message.
    public static class MyDialog
    {
        public static Dialog Create(Activity activity, string message)
        {
            var dialog = new Dialog(activity);
            dialog.SetContentView(Resource.Layout.dialog_loader);
            // Not cancelable, so back and outside taps cannot close it.
            dialog.SetCancelable(false);
            dialog.FindViewById<TextView>(Resource.Id.tvLoaderMessage).Text = message;
            return dialog;
        }
    }
}
