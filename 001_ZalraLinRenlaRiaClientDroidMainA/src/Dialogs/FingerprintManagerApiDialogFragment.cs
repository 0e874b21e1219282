using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs
{
    // Asks for the fingerprint that turns on the fingerprint sign-in; settings' switch is set once it is recognised.
    public class FingerprintManagerApiDialogFragment : DialogFragment
    {
        private string message;
        private SettingsFragment settings;

        public static FingerprintManagerApiDialogFragment NewInstance(string message, SettingsFragment settings) =>
            new FingerprintManagerApiDialogFragment { message = message, settings = settings };

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fingerprint_dialog, container, false);
            view.FindViewById<TextView>(Resource.Id.tvFingerprintMessage).Text = message;
            view.FindViewById(Resource.Id.btFingerprintCancel).Click += (sender, e) => Dismiss();
            return view;
        }

        public void OnAuthenticated()
        {
            settings.SetChange();
            Dismiss();
        }
    }
}
