/*
 * Carries objects between activities as XML text in Intent string extras, using an XmlSerializer
 * for type T in both directions.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Android.Content;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp
{
    public static class IntentExt
    {
        public static T GetObjExtra<T>(this Intent intent, string key)
        {
            var input = intent.GetStringExtra(key);

            // A missing or empty extra yields default(T), which is null for reference types, and
            // the serializer is never created.
            if (string.IsNullOrEmpty(input))
            {
                return default(T);
            }

            var xmls = new XmlSerializer(typeof(T));
            T model;
            using (TextReader reader = new StringReader(input))
            {
                model = (T)xmls.Deserialize(reader);
            }
            return model;
        }

        public static void PutObjExtra<T>(this Intent intent, string key, T obj)
        {
            // Any serialization failure is swallowed; because PutExtra runs only after Serialize
            // succeeds, the extra is then simply not set.
            try
            {
                var xmls = new XmlSerializer(typeof(T));

                using (var textWriter = new StringWriter())
                {
                    xmls.Serialize(textWriter, obj);
                    intent.PutExtra(key, textWriter.ToString());
                }
            }
            catch (Exception) { }
        }
    }
}
