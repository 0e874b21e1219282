/*
 * Keeps string values in a private shared-preferences file, each encrypted with AES/GCM. The key
 * is held in the Android Keystore under one alias, and Key() creates it on first use. A stored
 * entry is Base64 of the 12-byte IV followed by the ciphertext and its tag, and Get splits the
 * entry at that same offset.
 */
using System;
using System.Linq;
using System.Text;
using Android.Content;
using Android.Security.Keystore;
using Java.Security;
using Javax.Crypto;
using Javax.Crypto.Spec;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Handlers
{
    // Credentials and tokens, in the app's private storage, encrypted (AES/GCM) with a key that the Android Keystore keeps.
    public static class SecureStorageCustom
    {
        private const string KeyAlias = "RenlaRiaSecure", Transformation = "AES/GCM/NoPadding";
        private const int IvLength = 12;

        private static ISharedPreferences Storage => Android.App.Application.Context.GetSharedPreferences("RenlaRiaSecure", FileCreationMode.Private);

        public static string Get(string key)
        {
            var stored = Storage.GetString(key, null);
            if (stored == null) return null;
            var bytes = Convert.FromBase64String(stored);
            var cipher = Cipher.GetInstance(Transformation);
            cipher.Init(CipherMode.DecryptMode, Key(), new GCMParameterSpec(128, bytes, 0, IvLength));
            // For example, a 5-byte UTF-8 value is stored as 12 IV + 5 + 16 tag = 33 bytes;
            // DoFinal gets the 21 bytes after the IV and returns the 5. A changed entry fails the
            // tag check and throws.
            return Encoding.UTF8.GetString(cipher.DoFinal(bytes, IvLength, bytes.Length - IvLength));
        }

        public static void Set(string key, string value)
        {
            var cipher = Cipher.GetInstance(Transformation);
            cipher.Init(CipherMode.EncryptMode, Key());
            // A null value stores null, which SharedPreferences treats as removing the key, so Get
            // then returns null. Each encrypting Init draws a new IV, so the same value gives
            // different stored text each time.
            var stored = value == null ? null : Convert.ToBase64String(cipher.GetIV().Concat(cipher.DoFinal(Encoding.UTF8.GetBytes(value))).ToArray());
            Storage.Edit().PutString(key, stored).Commit();
        }

        private static IKey Key()
        {
            var keyStore = KeyStore.GetInstance("AndroidKeyStore");
            keyStore.Load(null);
            // The key is made only once and later calls load it by alias. Values stored earlier
            // stay readable only while that key exists.
            if (keyStore.ContainsAlias(KeyAlias)) return keyStore.GetKey(KeyAlias, null);
            var generator = KeyGenerator.GetInstance(KeyProperties.KeyAlgorithmAes, "AndroidKeyStore");
            generator.Init(new KeyGenParameterSpec.Builder(KeyAlias, KeyStorePurpose.Encrypt | KeyStorePurpose.Decrypt)
                .SetBlockModes(KeyProperties.BlockModeGcm).SetEncryptionPaddings(KeyProperties.EncryptionPaddingNone).Build());
            return generator.GenerateKey();
        }
    }
}
