/*
 * Shows a dialog the user cannot dismiss by tapping outside, and starts fingerprint authentication
 * as soon as its view is built. A recognised finger calls OnAuthenticated, which applies the
 * settings fragment's change and closes the dialog. A finger that is not recognised swaps the
 * message for the not-recognised text, and the reader stays on. Cancel stops the reader through
 * the shared CancellationSignal before dismissing.
 */
using Android.OS;
using Android.Support.V4.Hardware.Fingerprint;
using Android.Support.V4.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Biometric;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs
{
    // Asks for the fingerprint that turns on the fingerprint sign-in; settings' switch is set once it is recognised.
    public class FingerprintManagerApiDialogFragment : DialogFragment
    {
        private string message;
        private SettingsFragment settings;

        /// <summary>
        /// The fields are set through the object initializer, not a Bundle, so they are lost if the
        /// system recreates the fragment.
        /// </summary>
        public static FingerprintManagerApiDialogFragment NewInstance(string message, SettingsFragment settings) =>
            new FingerprintManagerApiDialogFragment { message = message, settings = settings, Cancelable = false };

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fingerprint_dialog, container, false);
            var tvMessage = view.FindViewById<TextView>(Resource.Id.tvFingerprintMessage);
            tvMessage.Text = message;
            var cancel = new CancellationSignal();
            view.FindViewById(Resource.Id.btFingerprintCancel).Click += (sender, e) => { cancel.Cancel(); Dismiss(); };
            // The call passes no crypto object and flags 0. The callback gets OnAuthenticated for
            // success and the message update for a failed read.
            FingerprintManagerCompat.From(Activity).Authenticate(null, 0, cancel, new BiometricAuthenticationManager.ReaderCallback(OnAuthenticated,
                () => tvMessage.Text = GetString(Resource.String.fingerprint_not_recognized)), null);
            return view;
        }

        public void OnAuthenticated()
        {
            settings.SetChange();
            Dismiss();
        }
    }
}
