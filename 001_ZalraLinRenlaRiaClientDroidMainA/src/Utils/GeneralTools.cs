/*
 * Static Android UI helpers: HTML to styled text, sizing a ListView to fit all its rows,
 * drawable-to-bitmap conversion with cropping and scaling, and view id generation. Other helpers
 * send widget and refresh broadcasts and tint menu icons. CreateCroppedBitmapDrawable builds on
 * DrawableToBitmap, and the menu overload of TintMenuIcon calls the single-item one. The only
 * shared state is the counter behind GenerateViewId on old platform versions.
 */
using System;

using Android.Appwidget;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Util;
using Android.Graphics.Drawables;
using AndroidX.Core.Content;
using Android.Provider;
using Android.App;
using Android.Text;
using Plugin.CurrentActivity;

using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Widgets.Components;
using Android.Annotation;
using Java.Util.Concurrent.Atomic;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Common.Utils;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Extensions;
using Android.Content.PM;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils
{
    public class GeneralTools
    {
        /// <summary>
        /// Next id handed out by GenerateViewId below API 17. It is atomic, so concurrent callers
        /// never receive the same value.
        /// </summary>
        private static AtomicInteger sNextGeneratedId = new AtomicInteger(1);

        public static ISpanned GetLabelStructValue(LabelStruct labelStruct)
        {
            // Resolves the struct to a string through CommonUtils, then parses that string as HTML
            // into styled text.
            return CommonUtils.GetLabelStructValue(labelStruct).FromHtmlCompat();
        }

        public static ISpanned FromHtml(string htmlstr)
        {
            return htmlstr.FromHtmlCompat();
        }

        /// <summary>
        /// Sets an explicit list height equal to all rows stacked, so every row is laid out at
        /// once. Each row is created through the adapter to be measured, so the cost grows with the
        /// item count.
        /// </summary>
        public static void SetListViewHeightBasedOnChildren(ListView listView)
        {
            IListAdapter listAdapter = listView.Adapter;
            if (listAdapter == null)
            {
                return;
            }

            float scale = listView.Resources.DisplayMetrics.Density;

            int totalHeight = 0;
            for (int i = 0; i < listAdapter.Count; i++)
            {
                View listItem = listAdapter.GetView(i, null, listView);
                // Below API 19, each freshly created row gets wrap-content layout params before it
                // is measured.
                if ((int)Build.VERSION.SdkInt < 19)
                {
                    listItem.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
                }
                // Measuring with 0, 0 passes unspecified measure specs, so each row reports its
                // natural height.
                listItem.Measure(0, 0);
                totalHeight += listItem.MeasuredHeight;
            }

            ViewGroup.LayoutParams listViewParams = listView.LayoutParameters;
            // Dividers sit only between rows, hence count minus one. For example, three 50 px rows
            // with a 2 px divider give 150 + 4 = 154 px.
            listViewParams.Height = totalHeight + (listView.DividerHeight * (listAdapter.Count - 1));
            listView.LayoutParameters = listViewParams;
            listView.RequestLayout();
        }

        public static T Cast<T>(Java.Lang.Object obj) where T : class
        {
            // Reads a public property named Instance from the object's runtime type by reflection.
            // It returns null when there is no such property or its value is not a T.
            var propInfo = obj.GetType().GetProperty("Instance");
            return propInfo == null ? null : propInfo.GetValue(obj, null) as T;
        }

        public static BitmapDrawable CreateCroppedBitmapDrawable(Context context, Drawable drawable, int width, int height)
        {
            var drawableBitmap = DrawableToBitmap(drawable);

            // Ratios are height over width. If they differ, a region with the view's ratio is cut
            // from the bitmap's top-left corner, keeping the full width when the bitmap is
            // relatively taller and the full height otherwise, then scaled to the exact size.
            // Example: a 400×400 bitmap for a 100×200 view gives ratios 1.0 and 2.0, so the else
            // branch crops 200 wide by 400 high and scales that to 100×200.
            double viewAspectRatio = (double)height / width;
            double bitmapAspectRatio = (double)drawableBitmap.Height / (double)drawableBitmap.Width;

            if (viewAspectRatio != bitmapAspectRatio)
            {
                var cropW = 0;
                var cropH = 0;
                if (bitmapAspectRatio > viewAspectRatio)
                {
                    cropH = drawableBitmap.Width;
                    cropW = Convert.ToInt32(drawableBitmap.Width * viewAspectRatio);
                }
                else
                {
                    cropW = drawableBitmap.Height;
                    cropH = Convert.ToInt32(drawableBitmap.Height / viewAspectRatio);
                }
                // Bitmap.CreateBitmap takes x, y, width, height, so cropH is passed as the width
                // and cropW as the height.
                drawableBitmap = Bitmap.CreateBitmap(drawableBitmap, 0, 0, cropH, cropW);
            }

            drawableBitmap = Bitmap.CreateScaledBitmap(drawableBitmap, width, height, true);

            return new BitmapDrawable(context.Resources, drawableBitmap);
        }

        public static Bitmap DrawableToBitmap(Drawable drawable)
        {
            Bitmap bitmap = null;
            // A BitmapDrawable that already has a bitmap is returned as is, without drawing.
            if (drawable is BitmapDrawable bitmapDrawable && bitmapDrawable.Bitmap != null)
                return bitmapDrawable.Bitmap;

            // Drawables with no intrinsic size, such as solid colors, are drawn into a 1×1 bitmap.
            if (drawable.IntrinsicWidth <= 0 || drawable.IntrinsicHeight <= 0)
                bitmap = Bitmap.CreateBitmap(1, 1, Bitmap.Config.Argb8888);
            else
                bitmap = Bitmap.CreateBitmap(drawable.IntrinsicWidth, drawable.IntrinsicHeight, Bitmap.Config.Argb8888);

            var canvas = new Canvas(bitmap);
            // Bounds are set to the full canvas so the drawable fills the bitmap.
            drawable.SetBounds(0, 0, canvas.Width, canvas.Height);
            drawable.Draw(canvas);

            return bitmap;
        }

        public static bool IsValidEmail(string email)
        {
            // Uses Android's built-in email pattern, and the whole string must match, not just
            // part of it.
            return Patterns.EmailAddress.Matcher(email).Matches();
        }

        [TargetApi(Value = 17)]
        public static int GenerateViewId()
        {
            // On API 17 and above the platform generator is used. Below that, a compare-and-set
            // loop retries until it advances the counter without interference, then returns the
            // value from before the increment.
            if ((int)Build.VERSION.SdkInt < 17)
            {
                for (; ; )
                {
                    int result = sNextGeneratedId.Get();
                    // aapt-generated IDs have the high byte nonzero; clamp to the range under that.
                    int newValue = result + 1;
                    // For example, when the counter holds 0x00FFFFFF, that value is returned and
                    // the counter goes back to 1.
                    if (newValue > 0x00FFFFFF) newValue = 1; // Roll over to 1, not 0.
                    if (sNextGeneratedId.CompareAndSet(result, newValue))
                    {
                        return result;
                    }
                }
            }
            else
            {
                return View.GenerateViewId();
            }
        }

        public static void UpdateMyWidgets(Context context)
        {
            AppWidgetManager appWidgetManager = AppWidgetManager.GetInstance(context);

            // Each widget provider gets an explicit update broadcast carrying all of its current
            // widget ids. The extra key differs per provider, so each receiver must read its own
            // key.
            int[] ids = appWidgetManager.GetAppWidgetIds(new ComponentName(context, Java.Lang.Class.FromType(typeof(CountersLargeWidget)).Name));
            Intent intent = new Intent(context, typeof(CountersLargeWidget));
            intent.SetAction("android.appwidget.action.APPWIDGET_UPDATE");
            intent.PutExtra("l_mywidgetproviderwidgetids", ids);
            context.SendBroadcast(intent);

            ids = appWidgetManager.GetAppWidgetIds(new ComponentName(context, Java.Lang.Class.FromType(typeof(CountersSmallWidget)).Name));
            intent = new Intent(context, typeof(CountersSmallWidget));
            intent.SetAction("android.appwidget.action.APPWIDGET_UPDATE");
            intent.PutExtra("s_mywidgetproviderwidgetids", ids);
            context.SendBroadcast(intent);
        }

        public static void NotifyDeniedRefreshOnResume(Context context)
        {
            // Implicit broadcast with no extras; anything registered for the action receives it.
            Intent intent = new Intent(Constants.INTENT_NOTIFY_DENIED_REFRESH_ON_RESUME);

            context.SendBroadcast(intent);
        }

        public static void NotifyAllowRefreshOnResume(Context context)
        {
            Intent intent = new Intent(Constants.INTENT_NOTIFY_ALLOW_REFRESH_ON_RESUME);

            context.SendBroadcast(intent);
        }

        public static void TintMenuIcon(Context context, IMenuItem item, int resourceColor)
        {

            Drawable normalDrawable = item.Icon;
            if (normalDrawable != null)
            {
                // resourceColor is a color resource id, resolved to a color before the filter is
                // built. SrcAtop keeps the icon's shape and replaces its color.
                PorterDuffColorFilter porterDuffColorFilter = new PorterDuffColorFilter(new Color(ContextCompat.GetColor(context, resourceColor)), PorterDuff.Mode.SrcAtop);
                // Mutate gives this drawable its own state, so the color filter does not tint
                // other drawables loaded from the same resource.
                normalDrawable.Mutate();
                normalDrawable.SetColorFilter(porterDuffColorFilter);
                item.SetIcon(normalDrawable);
            }
        }

        public static void TintMenuIcon(Context context, IMenu menu, int color)
        {
            // Here color is also a resource id and is passed on unchanged. Items without an icon
            // are skipped by the single-item overload.
            for (int i = 0; i < menu.Size(); i++)
                TintMenuIcon(context, menu.GetItem(i), color);
        }
    }
}
