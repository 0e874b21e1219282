/*
 * A Picasso transformation that rescales each image to a fixed pixel width, with the height that
 * keeps its aspect ratio. It recycles the source once a different bitmap has been produced.
 */
using Android.App;
using Android.Graphics;
using Android.OS;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Helpers;
using Square.Picasso;
using System;


namespace ZalraLin.RenlaRia.Client.Droid.MainApp
{
    public class ScaleByWidthTransformation : Java.Lang.Object, ITransformation
    {
        int corner;
        int width;

        public ScaleByWidthTransformation(Activity context, int width)
        {
            this.width = width;
        }

        private Bitmap GetCroppedBitmap(Bitmap bitmap, int radius)
        {
            int w = width;
            int h = GetHeight(w, bitmap);
            return Bitmap.CreateScaledBitmap(bitmap, w, h, false);
        }

        public Bitmap Transform(Bitmap source)
        {
            Bitmap result = GetCroppedBitmap(source, corner);

            // CreateScaledBitmap can return the same bitmap when the size is unchanged, so the
            // source is recycled only when a different one comes back.
            if (source != result)
            {
                source.Recycle();
            }

            return result;
        }

        /// <summary>
        /// The width is part of the key, so Picasso caches each target width separately.
        /// </summary>
        public string Key => "scaleByWidth(" + width + ")";
        private int GetHeight(int width, Bitmap bmp)
        {
            if (width == 0)
            {
                return 0;
            }
            // Example: a 400×800 source with a width of 200 gives a ratio of 0.5 and a height of
            // 400.
            var ratio = Convert.ToDouble(bmp.Width) / bmp.Height;
            var newHeight = Convert.ToInt32((width / ratio));
            return newHeight;
        }
    }
}
