/*
 * Encrypts and decrypts strings with DES through the Java javax.crypto API, using UTF-8 for text
 * and Base64 for the ciphertext. Both methods build a fresh key and cipher from the key string on
 * every call. They use the provider's default mode and padding for "DES", so this class's Decrypt
 * is the counterpart of its Encrypt. Unlike DesCryptoUtility, no IV is stored with the output.
 */
using System;
using System.Text;
using Android.Content;
using AndroidX.Core.Content;
using Java.Security.Spec;
using Javax.Crypto;
using Javax.Crypto.Spec;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Cryptography
{
    public static class CipherUtility
    {
        public static string Encrypt(string stringToEncrypt, string keyS)
        {
            var secretKeyFactory = SecretKeyFactory.GetInstance("DES");
            // DESKeySpec takes the first 8 bytes of the UTF-8 key and throws if there are fewer
            // than 8.
            var kspec = new DESKeySpec(Encoding.UTF8.GetBytes(keyS));
            var myDesKey = secretKeyFactory.GenerateSecret(kspec);
            var desCipher = Cipher.GetInstance("DES");
            
            desCipher.Init(CipherMode.EncryptMode, myDesKey);
            var inputBytes = Encoding.UTF8.GetBytes(stringToEncrypt);

            return Convert.ToBase64String(desCipher.DoFinal(inputBytes));
        }

        public static string Decrypt(string stringToDecrypt, string keyS)
        {
            var secretKeyFactory = SecretKeyFactory.GetInstance("DES");
            var kspec = new DESKeySpec(Encoding.UTF8.GetBytes(keyS));
            var myDesKey = secretKeyFactory.GenerateSecret(kspec);
            var desCipher = Cipher.GetInstance("DES");

            desCipher.Init(CipherMode.DecryptMode, myDesKey);
            var inputBytes = Convert.FromBase64String(stringToDecrypt);

            byte[] plainTextBytes = desCipher.DoFinal(inputBytes);

            return Encoding.UTF8.GetString(plainTextBytes);
        }
    }
}
