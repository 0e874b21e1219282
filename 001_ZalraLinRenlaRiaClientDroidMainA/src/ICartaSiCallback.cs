using Android.Content;
namespace ZalraLin.RenlaRia.Client.Droid.MainApp
{
/// <summary>
/// Interface for a callback of Postamat Cartasi
/// </summary>
public interface ICartaSiCallback
{
/// <summary>
/// Receives the payment code along with the context to act in.
/// </summary>
void CallbackCartaSi(Context context, string paymentCode);
}
}
