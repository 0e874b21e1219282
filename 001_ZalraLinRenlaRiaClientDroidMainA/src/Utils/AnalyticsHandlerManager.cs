/*
 * Wraps Firebase Analytics in a lazily created singleton, so callers log events through
 * GetInstance without holding the Firebase object. The Firebase instance is obtained only if
 * Google Play services report as available on first access. LogEvent checks availability again
 * before every call and otherwise drops the event silently.
 */
using Android.Content;
using Plugin.CurrentActivity;
using Android.Gms.Common;
using Android.Runtime;
using Firebase.Analytics;
using Bundle = Android.OS.Bundle;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils
{
    public class AnalyticsHandlerManager
    {
        private FirebaseAnalytics analyticsGms;
        private static AnalyticsHandlerManager instance;

        private AnalyticsHandlerManager() { }

        public static AnalyticsHandlerManager GetInstance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AnalyticsHandlerManager();
                    if (Utility.IsGmsAvailable(Android.App.Application.Context))
                    {
                        instance.analyticsGms = FirebaseAnalytics.GetInstance(RenlaRiaApplication.Instance);
                    }
                }

                return instance;
            }
        }

        public void LogEvent(string key, Bundle bundle)
        {
            
                if (Utility.IsGmsAvailable(Android.App.Application.Context))
                {
                    analyticsGms.LogEvent(key, bundle);
                }
           
        }
    }
}
