/*
 * Hashes a string's UTF-8 bytes, giving SHA-256 through BouncyCastle as Base64 and SHA-1 through
 * the .NET library as lowercase hexadecimal.
 */
using System.Linq;
using System.Text;
using Org.BouncyCastle.Crypto.Digests;

namespace ZalraLin.RenlaRia.Common.Utils.Cryptography
{
    public static class HashHelper
    {
        public static string Sha256(string text)
        {
            var digest = new Sha256Digest();
            byte[] inputBytes = Encoding.UTF8.GetBytes(text);
            digest.BlockUpdate(inputBytes, 0, inputBytes.Length);
            var rv = new byte[digest.GetDigestSize()];
            digest.DoFinal(rv, 0);

            // The 32-byte digest becomes 44 Base64 characters ending in one '='.
            return System.Convert.ToBase64String(rv);
        }

        public static string Sha1(string text)
        {
            var msgBuffer = Encoding.UTF8.GetBytes(text);

            byte[] msgHash = System.Security.Cryptography.SHA1.HashData(msgBuffer);

            var sb = new StringBuilder();
            for (var i = 0; i < msgHash.Length; i++)
            {
                // Each byte becomes two hex digits, so the 20-byte hash yields 40 characters.
                sb.Append(msgHash[i].ToString("X2"));
            }

            return sb.ToString().ToLower();
        }
    }
}
