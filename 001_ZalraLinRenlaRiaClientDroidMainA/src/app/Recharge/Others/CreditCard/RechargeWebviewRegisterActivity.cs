/*
 * Runs a webview payment page for PayPal or a credit card and returns a payment id to the caller.
 * CreateIntentForSection puts the URL and payment type into the intent. The base webview activity
 * asks for the toolbar title, which reads the type and picks the matching string. HandleRedirect
 * checks each redirect, and on the response URL takes the last path segment as the id. It returns
 * the id with Result.Ok and closes.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts.Latest;
using ZalraLin.RenlaRia.Common.Enumerators;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Others.CreditCard
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = Android.Views.SoftInput.AdjustPan, Exported = false)]
    public class RechargeWebviewRegisterActivity : BaseWebviewActivity
    {
        public const string EXTRA_KEY_PAYMENT_ID = "EXTRA_KEY_PAYMENT_ID";
        public const string EXTRA_KEY_PAYMENT_TYPE = "EXTRA_KEY_PAYMENT_TYPE";
        public const string PAYMENT_METHOD_PAYPAL = "PAYMENT_METHOD_PAYPAL";
        public const string PAYMENT_METHOD_CREDITCARD = "PAYMENT_METHOD_CREDITCARD";

        string PaymentType;

        protected override string GetToolbarTitle()
        {
            // The payment type is read here because ContinueWithActivityCreation is empty. The
            // intent must carry extras, or Intent.Extras is null.
            EvaluateExtras();
            return GetString(PaymentType == PAYMENT_METHOD_CREDITCARD ? Resource.String.carta : Resource.String.paypal);
        }

        protected override void ContinueWithActivityCreation(Bundle savedInstanceState)
        {
        }

        public static Intent CreateIntentForSection(Context context, string url, PaymentMethodEnum methodEnum)
        {
            Intent intent = new Intent(context, typeof(RechargeWebviewRegisterActivity));
            // Every method other than Paypal is recorded as a credit card.
            intent.PutExtra(EXTRA_KEY_PAYMENT_TYPE, methodEnum == PaymentMethodEnum.Paypal ? PAYMENT_METHOD_PAYPAL : PAYMENT_METHOD_CREDITCARD);
            intent.PutExtra(EXTRA_KEY_URL, url);
            return intent;
        }

        private void EvaluateExtras()
        {
            PaymentType = Intent.Extras.GetString(EXTRA_KEY_PAYMENT_TYPE);
        }

        protected override void HandleRedirect(string url)
        {
                        
            // Other redirects are ignored, and the page keeps loading as normal.
            if (url.Contains("/paymentResponseFromApp/"))
            {
                Intent intent = new Intent();
                
                var responseArray = url.Split('/');
                if (responseArray == null || responseArray.Length == 0)
                {
                    responseArray = new string[] { "" };
                }
                // The id is whatever follows the last slash: ".../paymentResponseFromApp/abc123"
                // gives "abc123", and a URL ending in "/" gives an empty string.
                string response = responseArray[responseArray.Length - 1];

                intent.PutExtra(EXTRA_KEY_PAYMENT_ID, response);
                
                SetResult(Result.Ok, intent);
                Finish();
            }
        }

        protected override void HandleOnPageFinished()
        {
        }


        protected override void HandleOnPageStarted()
        {
        }
    }
}
