/*
 * Encrypts and decrypts strings with DES in CBC mode with PKCS7 padding through the .NET provider,
 * converting text to UTF-8 and ciphertext to Base64. The public methods handle the encodings and
 * delegate to EncryptData and DecryptData, which share one byte layout: the 8-byte IV first, then
 * the ciphertext. The key is the raw UTF-8 bytes of the passphrase, so the passphrase must encode
 * to exactly 8 bytes.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Android.Content;
using Plugin.CurrentActivity;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Cryptography
{
    public static class DesCryptoUtility
    {
        /// <summary>
        /// Encryption
        /// </summary>
        public static string Encrypt(string stringToEncrypt, string sEncryptionPassphrase)
        {
            if (stringToEncrypt == null)
                throw new ArgumentNullException(nameof(stringToEncrypt));

            // ValidKeySize later accepts only 64 bits. For example, an 8-letter ASCII passphrase
            // passes, while 6 letters, or 8 characters where any takes two UTF-8 bytes, throw
            // CryptographicException.
            byte[] key = Encoding.UTF8.GetBytes(sEncryptionPassphrase);

            byte[] plainData = Encoding.UTF8.GetBytes(stringToEncrypt);

            byte[] encryptedData = EncryptData(key, plainData);

            return Convert.ToBase64String(encryptedData);
        }

        /// <summary>
        /// Decryption
        /// </summary>
        public static string Decrypt(string b64DataToDecrypt, string sEncryptionPassphrase)
        {
            if (b64DataToDecrypt == null)
                throw new ArgumentNullException(nameof(b64DataToDecrypt));

            byte[] key = Encoding.UTF8.GetBytes(sEncryptionPassphrase);

            // Input that is not valid Base64 throws FormatException here, before any decryption.
            byte[] encryptedData = Convert.FromBase64String(b64DataToDecrypt);

            byte[] plainData = DecryptData(key, encryptedData);

            return Encoding.UTF8.GetString(plainData);
        }

        private static byte[] EncryptData(byte[] key, byte[] plainData)
        {
            if (key == null)
                throw new ArgumentNullException(nameof(key));

            if (plainData == null)
                throw new ArgumentNullException(nameof(plainData));

            using (DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider())
            {
                if (!cryptoProvider.ValidKeySize(key.Length * 8))
                    throw new CryptographicException($"Key with invalid size has been specified");

                cryptoProvider.Key = key;
                cryptoProvider.Mode = CipherMode.CBC;
                cryptoProvider.Padding = PaddingMode.PKCS7;


                using (MemoryStream encryptedDataStream = new MemoryStream())
                {
                    // Reading IV before it is set makes the provider generate a random one.
                    // Writing it ahead of the ciphertext lets DecryptData recover it. For example,
                    // 5 plaintext bytes pad to 8, giving 16 bytes in all and 24 Base64 characters.
                    encryptedDataStream.Write(cryptoProvider.IV, 0, cryptoProvider.IV.Length);
                    using (ICryptoTransform encryptor = cryptoProvider.CreateEncryptor())
                    {
                        byte[] encryptedData = encryptor.TransformFinalBlock(plainData, 0, plainData.Length);
                        encryptedDataStream.Write(encryptedData, 0, encryptedData.Length);
                    }

                    return encryptedDataStream.ToArray();
                }
            }
        }

        private static byte[] DecryptData(byte[] key, byte[] encryptedData)
        {
            if (key == null)
                throw new ArgumentNullException(nameof(key));

            if (encryptedData == null)
                throw new ArgumentNullException(nameof(encryptedData));

            using (DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider())
            {
                if (!cryptoProvider.ValidKeySize(key.Length * 8))
                    throw new CryptographicException($"Key with invalid size has been specified");

                cryptoProvider.Key = key;

                // The data must hold the IV plus at least one byte, so anything of 8 bytes or
                // fewer is rejected.
                if (encryptedData.Length <= cryptoProvider.IV.Length)
                    throw new CryptographicException($"Too short encrypted data has been specified");

                // The first 8 bytes are copied out as the IV. They must be set before
                // CreateDecryptor, which uses the key and IV current at that moment.
                byte[] IV = new byte[cryptoProvider.IV.Length];
                Array.Copy(encryptedData, 0, IV, 0, IV.Length);
                cryptoProvider.IV = IV;
                cryptoProvider.Mode = CipherMode.CBC;
                cryptoProvider.Padding = PaddingMode.PKCS7;

                using (ICryptoTransform decryptor = cryptoProvider.CreateDecryptor())
                {
                    // Only the bytes after the IV are decrypted, and the PKCS7 padding is stripped
                    // from the result.
                    return decryptor.TransformFinalBlock(encryptedData, cryptoProvider.IV.Length, encryptedData.Length - cryptoProvider.IV.Length);
                }
            }
        }
    }
}
