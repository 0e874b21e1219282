/*
 * Runs a fingerprint check for a fragment through FingerprintManagerCompat, and keeps a
 * non-cancelable dialog open while the sensor waits. Each outcome maps to one of the constructor's
 * actions. Without enrolled fingerprints it runs notEnrolledAction, else errorAction. Cancel stops
 * the sensor and runs cancelAction, else errorAction. ReaderCallback only forwards the framework's
 * callbacks to the delegates it holds.
 */
using System;
using Android.Support.V4.Hardware.Fingerprint;
using Android.Support.V4.OS;
using AndroidX.Fragment.App;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.Biometric
{
    public class BiometricAuthenticationManager
    {
        private readonly Fragment fragment;
        private readonly Action successAction, failedAction, errorAction, notEnrolledAction, cancelAction;

        public BiometricAuthenticationManager(Fragment fragment, Action successAction, Action failedAction, Action errorAction,
            Action notEnrolledAction, Action cancelAction)
        {
            this.fragment = fragment;
            this.successAction = successAction;
            this.failedAction = failedAction;
            this.errorAction = errorAction;
            this.notEnrolledAction = notEnrolledAction;
            this.cancelAction = cancelAction;
        }

        // Asks for the finger (Cancel stops): the enrolled one runs the success action, another the failed one.
        public void FingerprintAuthentication(string title)
        {
            var reader = FingerprintManagerCompat.From(fragment.Activity);
            if (!reader.HasEnrolledFingerprints)
            {
                (notEnrolledAction ?? errorAction)?.Invoke();
                return;
            }
            var cancel = new CancellationSignal();
            var dialog = new AlertDialog.Builder(fragment.Activity).SetTitle(title).SetCancelable(false)
                .SetNegativeButton(Resource.String.global_Cancel, (sender, e) => { cancel.Cancel(); (cancelAction ?? errorAction)?.Invoke(); }).Show();
            // No crypto object and flag 0 are passed. A rejected finger cancels the signal and
            // closes the dialog, so one wrong try ends the check.
            reader.Authenticate(null, 0, cancel, new ReaderCallback(() => { dialog.Dismiss(); successAction?.Invoke(); },
                () => { cancel.Cancel(); dialog.Dismiss(); failedAction?.Invoke(); },
                () => { if (!cancel.IsCanceled) { dialog.Dismiss(); errorAction?.Invoke(); } }), null);
        }

        public class ReaderCallback : FingerprintManagerCompat.AuthenticationCallback
        {
            private readonly Action succeeded, failed;
            private readonly Action error;

            /// <summary>
            /// With this constructor error stays null, so OnAuthenticationError does nothing.
            /// succeeded and failed are called without a null check, so both must be given.
            /// </summary>
            public ReaderCallback(Action succeeded, Action failed)
            {
                this.succeeded = succeeded;
                this.failed = failed;
            }

            public ReaderCallback(Action succeeded, Action failed, Action error) : this(succeeded, failed)
            {
                this.error = error;
            }

            public override void OnAuthenticationSucceeded(FingerprintManagerCompat.AuthenticationResult result) => succeeded();

            public override void OnAuthenticationFailed() => failed();

            public override void OnAuthenticationError(int errMsgId, Java.Lang.ICharSequence errString) => error?.Invoke();
        }
    }
}
