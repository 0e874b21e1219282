using Android.Widget;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Handlers
{
    public static class ToastHandler
    {
        public static void ShowToast(string message, ToastLength length) => Toast.MakeText(Android.App.Application.Context, message, length).Show();

        public static void ShowToast(int resId, ToastLength length = ToastLength.Short) => Toast.MakeText(Android.App.Application.Context, resId, length).Show();
    }
}
