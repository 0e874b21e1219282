
namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.WalletSharing
{
    // Placeholder of issue 7 so that YourPromotionHolder's "customize" button has its target: the shared-wallet
    // screen itself is J15's (its issue's WalletSharingFragment replaces this file).
    public class WalletSharingFragment : AndroidX.Fragment.App.Fragment
    {
        public interface IObserver
        {
        }

        public static WalletSharingFragment NewInstance() => new WalletSharingFragment();
    }
}
