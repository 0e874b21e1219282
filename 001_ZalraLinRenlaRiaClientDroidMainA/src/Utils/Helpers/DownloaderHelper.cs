/*
 * A download is built with the constructor, optionally given an action through SetCompletedAction,
 * then started with Execute. Execute fetches and decodes the image off the UI thread and posts the
 * bitmap back to the UI thread.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Android.App;
using Android.Graphics;
using Android.Widget;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Helpers
{
    public static class DownloaderHelper
    {
        // Downloads an image into an ImageView, then runs the completed action on the UI thread.
        public class BitmapDownloaderTask
        {
            /// <summary>
            /// One static HttpClient serves every task, so connections are reused rather than
            /// opened for each image.
            /// </summary>
            private static readonly HttpClient client = new HttpClient();
            private readonly Activity activity;
            private readonly ImageView imageView;
            private readonly string url;
            private Action completedAction;

            public BitmapDownloaderTask(Activity activity, ImageView imageView, string url, DateTime? timestamp = null, bool useCache = true)
            {
                this.activity = activity;
                this.imageView = imageView;
                this.url = url;
            }

            /// <summary>
            /// Returns this so calls can chain, as in new BitmapDownloaderTask(a, view,
            /// url).SetCompletedAction(done).Execute().
            /// </summary>
            public BitmapDownloaderTask SetCompletedAction(Action action)
            {
                completedAction = action;
                return this;
            }

            public void Execute()
            {
                // Returns at once and gives the caller no task to await.
                Task.Run(async () =>
                {
                    // Download and decode failures are dropped, so the view keeps its image and
                    // completedAction does not run. An exception inside the UI-thread callback is
                    // not covered, since that callback runs after this block has finished.
                    try
                    {
                        var bytes = await client.GetByteArrayAsync(url);
                        var bitmap = BitmapFactory.DecodeByteArray(bytes, 0, bytes.Length);
                        activity.RunOnUiThread(() =>
                        {
                            imageView.SetImageBitmap(bitmap);
                            completedAction?.Invoke();
                        });
                    }
                    catch (Exception) { }
                });
            }
        }
    }
}
