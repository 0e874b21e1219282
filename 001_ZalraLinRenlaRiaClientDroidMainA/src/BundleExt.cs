/*
 * Stores objects in an Android Bundle as JSON strings under a key, and reads them back by
 * deserializing that string into the requested type.
 */
using Android.OS;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp
{
    public static class BundleExt
    {
        public static T GetObj<T>(this Bundle intent, string key)
        {
            return JsonConvert.DeserializeObject<T>(intent.GetString(key));
        }


        public static void PutObj<T>(this Bundle intent, string key, T obj)
        {
            var ser = JsonConvert.SerializeObject(obj);
            intent.PutString(key, ser);
        }
    }
}
