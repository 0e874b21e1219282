/*
 * Hosts the wallet-sharing screen as a portrait activity with a toolbar and a white background; on
 * first creation it adds a WalletSharingFragment, and its static factory builds the launch intent
 * with a wallet-type string extra.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts.Latest;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.WalletSharing
{
    [Activity(Exported = false,
        ScreenOrientation = ScreenOrientation.Portrait,
        WindowSoftInputMode = SoftInput.AdjustResize)]
    public class WalletSharingActivity : BaseActivity, WalletSharingFragment.IObserver
    {
        public const string EXTRA_WALLET_TYPE = "EXTRA_SERVICE_TYPE";

        protected override string Tag => "WalletCondivisoActivity";

        protected override bool IsToolbarVisible => true;

        protected override bool IsLayoutVisible => true;

        protected override bool IsDefaultWhiteBackground => true;
        
        protected override string GetToolbarTitle() => GetString(Resource.String.activity_walletsharing_title);

        protected override void ContinueWithActivityCreation(Bundle savedInstanceState)
        {
            // The fragment is added only when there is no saved state; after recreation the
            // fragment manager restores the existing fragment, and adding another would stack a
            // second copy.
            if (savedInstanceState == null)
            {
                var fragment = WalletSharingFragment.NewInstance();

                AddFragment(fragment);
            }
        }

        /// <summary>
        /// walletType defaults to an empty string, so the extra is on the intent even when the
        /// caller gives no type.
        /// </summary>
        public static Intent CreateIntentForSection(Context context, string walletType = "")
        {
            var intent = new Intent(context, typeof(WalletSharingActivity));
            intent.PutExtra(WalletSharingActivity.EXTRA_WALLET_TYPE, walletType);
            return intent;
        }
    }
}
