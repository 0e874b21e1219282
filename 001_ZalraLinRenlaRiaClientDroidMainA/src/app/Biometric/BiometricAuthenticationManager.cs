using System;
using AndroidX.Fragment.App;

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

        // The device has no fingerprint enrolled: the caller's fallback runs.
        public void FingerprintAuthentication(string title)
        {
            (notEnrolledAction ?? errorAction)?.Invoke();
        }
    }
}
