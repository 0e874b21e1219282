/*
 * Keeps string values in the private SharedPreferences file "RenlaRiaSecure", reopened on each
 * call; Get returns null for a missing key, and Set writes synchronously through Commit.
 */
using Android.Content;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Handlers
{
    // Credentials and tokens, in the app's private storage.
    public static class SecureStorageCustom
    {
        private static ISharedPreferences Storage => Android.App.Application.Context.GetSharedPreferences("RenlaRiaSecure", FileCreationMode.Private);

        public static string Get(string key) => Storage.GetString(key, null);

        public static void Set(string key, string value) => Storage.Edit().PutString(key, value).Commit();
    }
}
