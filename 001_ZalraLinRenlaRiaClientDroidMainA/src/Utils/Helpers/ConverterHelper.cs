/*
 * Converts between Base64 text and Android Bitmaps.
 */
using Android.Graphics;
using Android.OS;
using Android.Util;
using System.IO;
using System.Linq;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Helpers;

public class ConverterHelper 
{
    public static Bitmap Base64ToBitmap(string base64String)
    {
        // BitmapFactory returns null, not an exception, when the decoded bytes are not a
        // recognised image.
        byte[] decodedString = Base64.Decode(base64String, Base64Flags.Default);
        return BitmapFactory.DecodeByteArray(decodedString, 0, decodedString.Length);
    }

    public static string BitmapToBase64(Bitmap bitmap)
    {
        MemoryStream ms = new MemoryStream();
        // PNG is lossless, so the quality value 100 has no effect. Base64Flags.Default inserts
        // line breaks in the output.
        bitmap.Compress(Bitmap.CompressFormat.Png, 100, ms);
        return Base64.EncodeToString(ms.ToArray(), Base64Flags.Default);
    }
}
