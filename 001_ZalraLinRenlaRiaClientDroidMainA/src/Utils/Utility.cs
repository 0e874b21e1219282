/*
 * Miscellaneous app helpers: Play services detection, image loading from a URI, opening the store
 * or a web link, and a shared loading dialog. Others read the system animation setting, turn
 * {colored} markers into clickable spans, shrink cost text by length and look up resources by
 * name. OpenStore(context) tries the store scheme and falls back to OpenWebUrl, and
 * SetSpannedTextWithActions relies on GetLastRange. The only shared state is the loading dialog, a
 * single static instance reused across activities.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Provider;
using Android.Util;
using AndroidX.Collection;
using Plugin.CurrentActivity;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Handlers;
using Firebase.Analytics;
using Android.Gms.Common;
using System.Collections.Generic;
using Android.Widget;
using Android.Text;
using System.Text.RegularExpressions;
using System.Runtime.CompilerServices;
using System.Linq;
using Android.Text.Style;
using Android.Views;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils
{
    public class Utility
    {
		/// <summary>
		/// Extra keys for push notification intents; senders and readers must use the same strings.
		/// </summary>
		public const string PUSH_NOTIFICATION_EXTRA_ACTION = "push_notification_extra_action", PUSH_NOTIFICATION_EXTRA_ID_MESSAGE = "push_notification_extra_id_message";
		private const string TAG = "Utilty";
		private static Dialog loader;

		public static bool IsGmsAvailable(Context context)
		{
			// Only ConnectionResult.Success counts, so Play services that are present but outdated
			// or disabled report false. The result is logged on every call.
			bool result = GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(context) == ConnectionResult.Success;
			Log.Info(TAG, "isGmsAvailable: " + result);
			return result;
		}

        public static Bitmap GetBitmapFrom(Context context, Android.Net.Uri uri)
        {
            try
            {
                // Up to API 28 the MediaStore call is used; newer versions decode through
                // ImageDecoder. Any failure, such as an unreadable URI, returns null.
                if ((int)Build.VERSION.SdkInt <= 28)
                {
                    return MediaStore.Images.Media.GetBitmap(context.ContentResolver, uri);
                }
                else
                {
                    var source = ImageDecoder.CreateSource(context.ContentResolver, uri);
                    return ImageDecoder.DecodeBitmap(source);
                }
            }
            catch (Exception ex)
            {
            }

            return null;
        }

        public static void OpenStore(Context context, string AppName = null)
        {
            // The name defaults to this app's own package. The market scheme opens the store app,
            // and if no activity handles it, the https store page opens instead.
            var name = AppName ?? context.PackageName;
            string universalLink = "market://details?id=" + name;
            string fallbackUrl = "https://play.google.com/store/apps/details?id=" + name;

            IsGmsAvailable(context);

            try
            {
                OpenStore(universalLink);
            }
            catch (ActivityNotFoundException exception)
            {
                OpenWebUrl(fallbackUrl);
            }
        }

        public static void OpenStore(string url)
        {
            if (string.IsNullOrEmpty(url))
                return;

            var uri = Android.Net.Uri.Parse(url);

            if (uri != null)
            {
                var intent = new Intent(Intent.ActionView, uri);
                // NewTask is required because the activity is started from the application context
                // rather than from an activity.
                intent.AddFlags(ActivityFlags.NewTask);
                Android.App.Application.Context.StartActivity(intent);
            }
        }

        public static void OpenWebUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
                return;

            var uri = Android.Net.Uri.Parse(url);

            // Only absolute URLs with both a scheme and a host are opened; a bare host name
            // without a scheme is ignored.
            if (uri != null && !string.IsNullOrEmpty(uri.Scheme) && !string.IsNullOrEmpty(uri.Host))
            {
                var intent = new Intent(Intent.ActionView, uri);
                intent.AddFlags(ActivityFlags.NewTask);
                Android.App.Application.Context.StartActivity(intent);
            }
        }

        /// <summary>
        /// memberName is filled with the caller's name through CallerMemberName and is used only
        /// for logging. Without an activity argument, the current one is used; if none exists or it
        /// is finishing, nothing happens.
        /// </summary>
        public static void ShowLoader(bool isVisible, Android.App.Activity activity = null, string message = "", [CallerMemberNameAttribute] string memberName = "")
        {
            if (activity == null)
            {
                activity = CrossCurrentActivity.Current.Activity;
            }

            System.Console.WriteLine($"Modified loader from method {memberName}, with visibility {isVisible}, from activity {activity}");

            if (activity != null && !activity.IsFinishing)
            {
                // All dialog work runs on the UI thread. Exceptions inside it are logged rather
                // than thrown, since nothing on that thread would catch them.
                activity.RunOnUiThread(() =>
                {
                    try
                    {
                        System.Console.WriteLine($"Modified loader status {isVisible}, is showing {loader?.IsShowing}");
                        if (isVisible)
                        {
                            // A loader already on screen is dismissed before a new one is created,
                            // so showing twice leaves one dialog. Hiding dismisses whichever
                            // dialog was created last, even one from another activity.
                            if (loader != null && loader.IsShowing)
                                loader?.Dismiss();

                            loader = MyDialog.Create(activity, message);
                            loader?.Show();
                        }
                        else
                        {
                            loader?.Dismiss();
                        }
                    }
                    catch (Exception ex)
                    {
                        System.Console.WriteLine("exception: " + ex);
                    }
                });
            }
        }

        public static bool AreDeviceAnimationsEnabled()
        {
            // Reads the animator duration scale, defaulting to 0 if it is unset, so animations
            // count as enabled only when the scale is positive.
            float a = Settings.Global.GetFloat(Android.App.Application.Context.ContentResolver, Settings.Global.AnimatorDurationScale, 0.0f);
            return a > 0.0f;
        }

        public static SpannableStringBuilder SetSpannedTextWithActions(string text, List<LinkClickableSpan> spanList)
        {
            // Segments are matched non-greedily, so each {colored} pairs with the nearest
            // following {/colored}.
            var regex = new Regex(@"(\{colored\}).*?(\{\/colored\})");
            MatchCollection matches = regex.Matches(text);

            SpannableStringBuilder spannableStringBuilder = new(text);

            // Spans are attached only when there is exactly one span per segment; otherwise the
            // markers are still removed but no links are added. Each span first covers its segment
            // including the markers.
            if (matches.Count == spanList.Count)
            {
                for (int i = 0; i < matches.Count; i++)
                {
                    var end = matches[i].Index + matches[i].Length;
                    spannableStringBuilder.SetSpan(spanList[i], matches[i].Index, end, SpanTypes.ExclusiveExclusive);
                }
            }

            // Markers are removed from the end backward, closing marker first, then opening one,
            // and the builder shifts spans as text is deleted. Example: "Leggi
            // {colored}qui{/colored}" gives one span from 6 to 28. Removing "{/colored}" at 18 to
            // 28 and then "{colored}" at 6 to 15 leaves "Leggi qui" with the span at 6 to 9.
            for (int i = 0; i < matches.Count * 2; i++)
            {
                if(i % 2 == 0)
                {
                    var ranges1 = GetLastRange(spannableStringBuilder.ToString(), "{/colored}");
                    spannableStringBuilder.Replace(ranges1[0], ranges1[1], "");
                }
                else
                {
                    var ranges2 = GetLastRange(spannableStringBuilder.ToString(), "{colored}");
                    spannableStringBuilder.Replace(ranges2[0], ranges2[1], "");
                }
            }
            
            return spannableStringBuilder;
        }

        private static int[] GetLastRange(string text, string textFind)
        {
            int[] res = new int[2];
            // Returns the start and end of the last occurrence of textFind.
            var index = text.LastIndexOf(textFind);
            res[0] = index;
            res[1] = index + textFind.Length;
            return res;
        }

        public static void ScaleCostTextSize(TextView tv, float initialSize)
        {
            // Each character removes an eighth of initialSize, one character is skipped if the
            // text has a comma, and the result is doubled. Example: initialSize 10 and "12,50"
            // count 4 characters, so 10 − 4 × 1.25 = 5, giving a text size of 10.
            float res = initialSize;
            float perc = initialSize / 8;
            for (int i = tv.Text.Contains(",") ? 1 : 0; i < tv.Text.Length; i++)
            {
                res = res - perc;
            }

            tv.TextSize = res*2;
        }

        public static int GetResourceIdFromStringId(string id, string type)
        {
            var activity = CrossCurrentActivity.Current.Activity;
            // Looks the name up in the current activity's package. GetIdentifier returns 0 when no
            // resource of that name and type exists.
            return activity.ApplicationContext.Resources.GetIdentifier(id, type, activity.PackageName);
        }
    }
}
