// Stand-ins for the Android and SDK parts that only the app's orphan classes use: HockeyApp's crash
// listener, Android.Views.Animations (an animation ends at once: its last frame is applied when it starts),
// GradientDrawable, Android.Util.Base64, and Javax.Crypto's DES cipher over .NET's DES (ECB, PKCS#5 padding,
// Java's "DES" default).
using System;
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
        public static byte[] Decode(string str, Base64Flags flags) => Convert.FromBase64String(str);
        /// <summary>
        /// Flags are ignored: the output always keeps '=' padding and has no line breaks, while
        /// Android's Default wraps lines and NoPadding drops the padding.
        /// </summary>
        public static string EncodeToString(byte[] input, Base64Flags flags) => Convert.ToBase64String(input);
    }
}

namespace Java.Security
{
    public interface IKey { byte[] GetEncoded(); }
}

namespace Java.Security.Spec
{
    public interface IKeySpec { }
}

namespace Javax.Crypto
{
    public interface ISecretKey : IKey { }

    public enum CipherMode { EncryptMode = 1, DecryptMode = 2 }

    public class SecretKeyFactory : Java.Lang.Object
    {
        public static SecretKeyFactory GetInstance(string algorithm) =>
            algorithm == "DES" ? new SecretKeyFactory() : throw new NotSupportedException(algorithm);

        public ISecretKey GenerateSecret(IKeySpec keySpec) => new SecretKey(((Spec.DESKeySpec)keySpec).Key);

        class SecretKey : Java.Lang.Object, ISecretKey
        {
            readonly byte[] key;
            public SecretKey(byte[] key) { this.key = key; }
            public byte[] GetEncoded() => key;
        }
    }

    public class Cipher : Java.Lang.Object
    {
        CipherMode mode;
        byte[] key;

        /// <summary>
        /// Only the bare name DES is accepted; Java also takes DES/ECB/PKCS5Padding, which this
        /// stub rejects with NotSupportedException.
        /// </summary>
        public static Cipher GetInstance(string transformation) =>
            transformation == "DES" ? new Cipher() : throw new NotSupportedException(transformation);

        public void Init(CipherMode opmode, IKey key) { mode = opmode; this.key = key.GetEncoded(); }

        public byte[] DoFinal(byte[] input)
        {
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
            // A short key throws ArgumentException here, where Java's DESKeySpec throws
            // InvalidKeyException.
            if (key.Length < 8) throw new ArgumentException("DES key too short");
            Key = key[..8];
        }
        internal byte[] Key { get; }
    }
}
