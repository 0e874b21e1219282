/*
 * Encrypts and decrypts text with AES, turning a password string into the cipher key and IV
 * through PBKDF2 (Rfc2898DeriveBytes) with a fixed salt. Encrypt goes UTF-16 text → ciphertext →
 * Base64. Decrypt runs the same chain in reverse. The two methods only round-trip when both derive
 * the key and IV the same way: same salt, and the 32 key bytes requested before the 16 IV bytes.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Cryptography
{
    public static class AesCryptoUtlity
    {
        public static string Encrypt(string inText, string key)
        {
            string outText = "";
            // Encoding.Unicode is UTF-16 little-endian, so Decrypt must use the same encoding or
            // the text comes back garbled. Empty input still encrypts to one padded 16-byte block,
            // which is 24 Base64 characters.
            byte[] plainBytes = Encoding.Unicode.GetBytes(inText);
            using (Aes aesCryptoServiceProvider = Aes.Create())
            {
                Rfc2898DeriveBytes salt = new Rfc2898DeriveBytes(key, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });
                // GetBytes continues from where the last call stopped, so the key is bytes 0–31 of
                // the derived stream and the IV is bytes 32–47. Swapping these two calls would
                // change both values.
                aesCryptoServiceProvider.Key = salt.GetBytes(32);
                aesCryptoServiceProvider.IV = salt.GetBytes(16);

                using (var memoryStream = new System.IO.MemoryStream())
                {
                    using (var cryptoStream = new CryptoStream(memoryStream, aesCryptoServiceProvider.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        cryptoStream.Write(plainBytes, 0, plainBytes.Length);
                        // Closing flushes the final padded block into memoryStream. Without it,
                        // ToArray would miss the last block. ToArray still works on the closed
                        // MemoryStream.
                        cryptoStream.Close();
                    }
                    outText = System.Convert.ToBase64String(memoryStream.ToArray());
                }
            }

            return outText;
        }

        public static string Decrypt(string cryptTxt, string key)
        {
            // Base64 never contains spaces, so every space is taken as a '+' that became a space,
            // as URL form decoding does.
            cryptTxt = cryptTxt.Replace(" ", "+");

            byte[] cipherTextBytes = System.Convert.FromBase64String(cryptTxt);
            using (Aes aesCryptoServiceProvider = Aes.Create())
            {
                Rfc2898DeriveBytes salt = new Rfc2898DeriveBytes(key, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });
                aesCryptoServiceProvider.Key = salt.GetBytes(32);
                aesCryptoServiceProvider.IV = salt.GetBytes(16);

                using (var memoryStream = new System.IO.MemoryStream())
                {
                    using (var cryptoStream = new CryptoStream(memoryStream, aesCryptoServiceProvider.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        cryptoStream.Write(cipherTextBytes, 0, cipherTextBytes.Length);
                        // A wrong key or altered ciphertext usually fails the padding check here
                        // and throws CryptographicException.
                        cryptoStream.Close();
                    }
                    cryptTxt = Encoding.Unicode.GetString(memoryStream.ToArray());
                }
            }

            return cryptTxt;
        }

    }
}
