/*
 * Asks Firebase Messaging for the device's push token and hands it to the caller's callback as a
 * string. Only a success listener is attached, so the callback runs only when the task succeeds.
 */
using System;
using Android.Gms.Tasks;
using Firebase.Messaging;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Firebase
{
    // The device's Firebase push token.
    public static class MyFirebaseInstance
    {
        public static void GetToken(Action<string> onToken)
        {
            FirebaseMessaging.Instance.GetToken().AddOnSuccessListener(new TokenListener(onToken));
        }

        private class TokenListener : Java.Lang.Object, IOnSuccessListener
        {
            private readonly Action<string> onToken;

            public TokenListener(Action<string> onToken) { this.onToken = onToken; }

            /// <summary>
            /// A null result reaches the callback as null.
            /// </summary>
            public void OnSuccess(Java.Lang.Object result) => onToken?.Invoke(result?.ToString());
        }
    }
}
