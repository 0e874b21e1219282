/*
 * Two static in-memory dictionaries hold scaled background drawables by resource id and bitmaps by
 * file name. TryGetBackgroundBy only reads, while GetBackgroundBy always decodes, scales and
 * overwrites the entry, so reuse needs the Try call first.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Helpers
{
    // Window backgrounds, scaled to the display once and kept.
    public static class ImageHelper
    {
        private static readonly Dictionary<int, BitmapDrawable> backgrounds = new Dictionary<int, BitmapDrawable>();

        public static bool TryGetBackgroundBy(int resId, out BitmapDrawable background) => backgrounds.TryGetValue(resId, out background);

        public static BitmapDrawable GetBackgroundBy(Context context, int resId, int width, int height)
        {
            // Scales to exactly width×height, so the aspect ratio is not kept.
            var bitmap = Bitmap.CreateScaledBitmap(BitmapFactory.DecodeResource(context.Resources, resId), width, height, true);
            return backgrounds[resId] = new BitmapDrawable(context.Resources, bitmap);
        }

        // Downloaded images, kept by file name in the app's images folder.
        private static readonly Dictionary<string, Bitmap> images = new Dictionary<string, Bitmap>();

        /// <summary>
        /// Only the in-memory dictionary is written; a null bitmap is skipped, and a repeated name
        /// replaces the earlier bitmap.
        /// </summary>
        public static void SaveBitmap(Context context, Bitmap bitmap, string fileName)
        {
            if (bitmap != null) images[fileName] = bitmap;
        }

        /// <summary>
        /// Only builds a path inside the app's private images directory; the file may not exist.
        /// </summary>
        public static Java.IO.File GetFileByBitmap(Context context, string fileName) => new Java.IO.File(context.GetDir("images", FileCreationMode.Private), fileName);
    }
}
