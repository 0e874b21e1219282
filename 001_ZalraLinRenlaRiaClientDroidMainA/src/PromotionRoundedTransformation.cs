/*
 * A Picasso transformation that scales each image to a fixed pixel width while keeping its aspect
 * ratio, then masks it so only the top corners are rounded with a 10 dp radius. Transform calls
 * GetCroppedBitmap, which draws a mask on a new transparent bitmap: a full rounded rectangle, with
 * its two bottom quarters painted again as square rectangles. It then draws the scaled image with
 * SrcIn, so the image shows only inside that shape.
 */
using Android.App;
using Android.Graphics;
using Android.OS;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Helpers;
using Square.Picasso;
using System;


namespace ZalraLin.RenlaRia.Client.Droid.MainApp
{
    public class PromotionRoundedTransformation : Java.Lang.Object, ITransformation
    {
        int corner;
        int width;

        public PromotionRoundedTransformation(Activity context, int width)
        {
            corner = DisplayHelper.GetPixelsFromDPs(context, 10);
            this.width = width;
        }

        private Bitmap GetCroppedBitmap(Bitmap bitmap, int radius)
        {
            int w = width;
            int h = GetHeight(w, bitmap);
            bitmap = Bitmap.CreateScaledBitmap(bitmap, w, h, false);
            Bitmap croppedBtmp = Bitmap.CreateBitmap(w, h, Bitmap.Config.Argb8888);
            Canvas c = new Canvas(croppedBtmp);
            Paint p = new Paint();
            Rect rect = new Rect(0, 0, w, h);
            RectF rf = new RectF(0.0f, 0.0f, (float)w, (float)h);
            p.AntiAlias = true;
            p.FilterBitmap = true;
            p.Dither = true;
            c.DrawARGB(0, 0, 0, 0);
            p.Color = Color.ParseColor("#BAB399");
            // At API level 19 and below nothing is drawn, so the returned bitmap stays fully
            // transparent.
            if ((int)Build.VERSION.SdkInt > 19)
            {
                c.DrawRoundRect(rf, radius, radius, p);     // whole
                c.DrawRoundRect(0, h / 2, w / 2, h, 0, 0, p);  // left-down
                c.DrawRoundRect(w / 2, h / 2, w, h, 0, 0, p);  // right-down
                // SrcIn keeps the image's pixels only where the mask was already painted, which
                // cuts the image to the mask's shape.
                p.SetXfermode(new PorterDuffXfermode(PorterDuff.Mode.SrcIn));
                c.DrawBitmap(bitmap, rect, rect, p);
            }
            System.GC.Collect();
            return croppedBtmp;
        }
        public Bitmap Transform(Bitmap source)
        {
            Bitmap result = GetCroppedBitmap(source, corner);

            // The result is always a newly created bitmap, so this branch always runs and the
            // source is recycled, as Picasso expects when a transformation returns a different
            // bitmap.
            if (source != result)
            {
                source.Recycle();
            }

            return result;
        }

        public string Key => "promotionRounded()";
        private int GetHeight(int width, Bitmap bmp)
        {
            // A zero target width gives a zero height before any ratio is computed.
            if (width == 0)
            {
                return 0;
            }
            // Example: a 1200×600 source with a width of 300 gives a ratio of 2.0 and a height of
            // 150.
            var ratio = Convert.ToDouble(bmp.Width) / bmp.Height;
            var newHeight = Convert.ToInt32((width / ratio));
            return newHeight;
        }
    }
}
