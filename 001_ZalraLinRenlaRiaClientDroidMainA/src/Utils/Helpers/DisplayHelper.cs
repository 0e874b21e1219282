/*
 * Pixel sizes of the display and of views, read from the context's DisplayMetrics.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Views;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Helpers
{
    public static class DisplayHelper
    {
        public static int GetDisplayWidth(Context context) => context.Resources.DisplayMetrics.WidthPixels;

        public static int GetDisplayHeight(Context context) => context.Resources.DisplayMetrics.HeightPixels;

        /// <summary>
        /// The cast truncates: 10 dp at density 2.625 is 26.25, which gives 26 px.
        /// </summary>
        public static int GetPixelsFromDPs(Context context, int dps) => (int)(dps * context.Resources.DisplayMetrics.Density);

        /// <summary>
        /// A blank bitmap the size of the view; Max(1, …) keeps CreateBitmap from throwing on a
        /// view that is not yet laid out and has width 0.
        /// </summary>
        public static Bitmap GetScreenshot(View view) => Bitmap.CreateBitmap(Math.Max(1, view.Width), Math.Max(1, view.Height), Bitmap.Config.Argb8888);

        /// <summary>
        /// A fixed 24 dp converted to pixels, not read from the system.
        /// </summary>
        public static int GetStatusBarHeight(Android.Content.Res.Resources resources) => (int)(24 * resources.DisplayMetrics.Density);
    }
}
