/*
 * Wraps a Picasso ITarget: Picasso calls OnPrepareLoad, then either OnBitmapLoaded or
 * OnBitmapFailed on the main thread. Picasso holds a target only weakly, so the caller must keep a
 * reference to it until a callback arrives.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;
using Square.Picasso;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Models;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Helpers
{
    public static class PicassoHelper
    {
        // Shows a loaded promotion image and records it in the assets cache; calls back on success or error.
        public class Target : Java.Lang.Object, ITarget
        {
            /// <summary>
            /// May be null; the image is then shown but neither kept in memory nor recorded.
            /// </summary>
            private readonly AssetsCache mAssetsCache;
            private readonly Context mContext;
            private readonly ImageView mImageView;
            private readonly Action mOnSuccess, mOnError;

            public Target(AssetsCache assetsCache, Context context, ImageView imageView, Action onSuccess, Action onError)
            {
                mAssetsCache = assetsCache;
                mContext = context;
                mImageView = imageView;
                mOnSuccess = onSuccess;
                mOnError = onError;
            }

            /// <summary>
            /// The order is: show the bitmap, keep it under the cache entry's FileName, save the
            /// entry through AssetsCacheLogic, then call onSuccess.
            /// </summary>
            public void OnBitmapLoaded(Bitmap bitmap, Picasso.LoadedFrom from)
            {
                mImageView.SetImageBitmap(bitmap);
                if (mAssetsCache != null)
                {
                    ImageHelper.SaveBitmap(mContext, bitmap, mAssetsCache.FileName);
                    AssetsCacheLogic.Instance.Save(mAssetsCache);
                }
                mOnSuccess?.Invoke();
            }

            /// <summary>
            /// The error drawable is ignored and the view is left as it was.
            /// </summary>
            public void OnBitmapFailed(Drawable errorDrawable) => mOnError?.Invoke();

            public void OnPrepareLoad(Drawable placeHolderDrawable) { }
        }
    }
}
