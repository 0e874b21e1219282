// Stand-ins for the Android and SDK parts that only the app's orphan classes use: HockeyApp's crash
// listener, Android.Views.Animations (an animation ends at once: its last frame is applied when it starts),
// GradientDrawable, Android.Util.Base64, and Javax.Crypto's DES cipher over .NET's DES (ECB, PKCS#5 padding,
// Java's "DES" default). Also the device's Android Keystore (an AES key kept by alias in the device's data folder) and
// the AES/GCM cipher over .NET's AesGcm (a random 12-byte IV, the 16-byte tag after the text), which
// SecureStorageCustom uses.
using System;
using System.IO;
using System.Security.Cryptography;
using Java.Security;
using Java.Security.Spec;

namespace HockeyApp.Android
{
    public abstract class CrashManagerListener : Java.Lang.Object
    {
        public virtual bool ShouldAutoUploadCrashes() => false;
    }
}

namespace Android.Views.Animations
{
    public class Transformation : Java.Lang.Object { }

    public abstract class Animation : Java.Lang.Object
    {
        public long Duration { get; set; }
        protected virtual void ApplyTransformation(float interpolatedTime, Transformation t) { }
        internal void Run() => ApplyTransformation(1f, new Transformation());
    }
}

namespace Android.Graphics.Drawables
{
    public class GradientDrawable : Drawable
    {
        public enum ShapeType { Rectangle = 0, Oval = 1, Line = 2, Ring = 3 }
        public ShapeType Shape { get; private set; }
        public float[] CornerRadii { get; private set; }
        public int Color { get; private set; }
        public void SetShape(ShapeType shape) => Shape = shape;
        public void SetCornerRadii(float[] radii) => CornerRadii = radii;
        public void SetColor(int argb) => Color = argb;
    }
}

namespace Android.Util
{
    [Flags] public enum Base64Flags { Default = 0, NoPadding = 1, NoWrap = 2 }

    public static class Base64
    {
        /// <summary>
        /// Flags are ignored here, and the input must carry its '=' padding, whereas Android's
        /// decoder also accepts text without it.
        /// </summary>
        public static byte[] Decode(string str, Base64Flags flags) => Convert.FromBase64String(str);
        /// <summary>
        /// This stub always returns one line with padding, whatever the flags. Android's Default
        /// breaks lines every 76 characters and ends with a newline, and NoPadding drops the '='.
        /// </summary>
        public static string EncodeToString(byte[] input, Base64Flags flags) => Convert.ToBase64String(input);
    }
}

namespace Java.Security
{
    public interface IKey { byte[] GetEncoded(); }

    public class KeyStore : Java.Lang.Object
    {
        public interface ILoadStoreParameter { }

        public static KeyStore GetInstance(string type) =>
            type == "AndroidKeyStore" ? new KeyStore() : throw new NotSupportedException(type);

        public void Load(ILoadStoreParameter param) { }

        public bool ContainsAlias(string alias) => File.Exists(PathOf(alias));

        /// <summary>
        /// Here the key's bytes sit in a file and GetEncoded returns them. A real Android Keystore
        /// key never leaves the keystore, and its GetEncoded gives null.
        /// </summary>
        public IKey GetKey(string alias, char[] password) => ContainsAlias(alias) ? new Javax.Crypto.SecretKey(File.ReadAllBytes(PathOf(alias))) : null;

        internal static string PathOf(string alias) => Path.Combine(StandIn.Device.DataDir, "keystore", alias);
    }
}

namespace Java.Security.Spec
{
    public interface IKeySpec { }

    public interface IAlgorithmParameterSpec { }
}

namespace Android.Security.Keystore
{
    [Flags] public enum KeyStorePurpose { Encrypt = 1, Decrypt = 2 }

    public static class KeyProperties
    {
        public const string KeyAlgorithmAes = "AES", BlockModeGcm = "GCM", EncryptionPaddingNone = "NoPadding";
    }

    public class KeyGenParameterSpec : Java.Lang.Object, IAlgorithmParameterSpec
    {
        public string KeystoreAlias { get; private set; }

        public class Builder : Java.Lang.Object
        {
            readonly KeyGenParameterSpec spec;
            public Builder(string keystoreAlias, KeyStorePurpose purposes) { spec = new KeyGenParameterSpec { KeystoreAlias = keystoreAlias }; }
            /// <summary>
            /// Block modes, paddings and purposes are dropped here. The real keystore binds the key
            /// to them and rejects a cipher outside them.
            /// </summary>
            public Builder SetBlockModes(params string[] blockModes) => this;
            public Builder SetEncryptionPaddings(params string[] paddings) => this;
            public KeyGenParameterSpec Build() => spec;
        }
    }
}

namespace Javax.Crypto
{
    public interface ISecretKey : IKey { }

    class SecretKey : Java.Lang.Object, ISecretKey
    {
        readonly byte[] key;
        public SecretKey(byte[] key) { this.key = key; }
        public byte[] GetEncoded() => key;
    }

    // Makes the AES key of a KeyGenParameterSpec in the device's keystore.
    public class KeyGenerator : Java.Lang.Object
    {
        string alias;

        public static KeyGenerator GetInstance(string algorithm, string provider) =>
            algorithm == "AES" && provider == "AndroidKeyStore" ? new KeyGenerator() : throw new NotSupportedException(algorithm);

        public void Init(IAlgorithmParameterSpec spec) => alias = ((Android.Security.Keystore.KeyGenParameterSpec)spec).KeystoreAlias;

        public ISecretKey GenerateKey()
        {
            var path = KeyStore.PathOf(alias);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            var key = RandomNumberGenerator.GetBytes(32);
            File.WriteAllBytes(path, key);
            return new SecretKey(key);
        }
    }

    public enum CipherMode { EncryptMode = 1, DecryptMode = 2 }

    public class SecretKeyFactory : Java.Lang.Object
    {
        public static SecretKeyFactory GetInstance(string algorithm) =>
            algorithm == "DES" ? new SecretKeyFactory() : throw new NotSupportedException(algorithm);

        public ISecretKey GenerateSecret(IKeySpec keySpec) => new SecretKey(((Spec.DESKeySpec)keySpec).Key);
    }

    public class Cipher : Java.Lang.Object
    {
        const int TagLength = 16;
        CipherMode mode;
        byte[] key, iv;
        bool gcm;

        public static Cipher GetInstance(string transformation) =>
            transformation == "DES" || transformation == "AES/GCM/NoPadding" ? new Cipher { gcm = transformation != "DES" } : throw new NotSupportedException(transformation);

        public void Init(CipherMode opmode, IKey key) { mode = opmode; this.key = key.GetEncoded(); iv = gcm ? RandomNumberGenerator.GetBytes(12) : null; }

        public void Init(CipherMode opmode, IKey key, IAlgorithmParameterSpec spec) { mode = opmode; this.key = key.GetEncoded(); iv = ((Spec.GCMParameterSpec)spec).GetIV(); }

        public byte[] GetIV() => iv;

        public byte[] DoFinal(byte[] input, int inputOffset, int inputLen) => DoFinal(input[inputOffset..(inputOffset + inputLen)]);

        public byte[] DoFinal(byte[] input)
        {
            if (gcm)
            {
                using var aes = new AesGcm(key, TagLength);
                if (mode == CipherMode.EncryptMode)
                {
                    var sealedText = new byte[input.Length + TagLength];
                    aes.Encrypt(iv, input, sealedText.AsSpan(0, input.Length), sealedText.AsSpan(input.Length));
                    return sealedText;
                }
                var plain = new byte[input.Length - TagLength];
                aes.Decrypt(iv, input.AsSpan(0, plain.Length), input.AsSpan(plain.Length), plain);
                return plain;
            }
            using var des = DES.Create();
            des.Key = key;
            return mode == CipherMode.EncryptMode ? des.EncryptEcb(input, PaddingMode.PKCS7) : des.DecryptEcb(input, PaddingMode.PKCS7);
        }
    }
}

namespace Javax.Crypto.Spec
{
    // Java's DESKeySpec takes the first 8 bytes of the key.
    public class DESKeySpec : Java.Lang.Object, IKeySpec
    {
        public DESKeySpec(byte[] key)
        {
            if (key.Length < 8) throw new ArgumentException("DES key too short");
            Key = key[..8];
        }
        internal byte[] Key { get; }
    }

    public class GCMParameterSpec : Java.Lang.Object, IAlgorithmParameterSpec
    {
        readonly byte[] iv;
        /// <summary>
        /// tLen is ignored, so the Cipher always uses a 16-byte tag, whereas Java uses the tag
        /// length given.
        /// </summary>
        public GCMParameterSpec(int tLen, byte[] src, int offset, int len) { iv = src[offset..(offset + len)]; }
        public byte[] GetIV() => iv;
    }
}
