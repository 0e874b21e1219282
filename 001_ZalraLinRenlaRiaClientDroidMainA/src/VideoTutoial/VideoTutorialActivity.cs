/*
 * A portrait-only, non-exported activity that hosts the video tutorial fragment, with the toolbar
 * hidden and an empty title. When the fragment calls GoToSplash through its observer interface,
 * the activity starts the splash screen and finishes itself.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts.Latest;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.VideoTutorial;


namespace ZalraLin.RenlaRia.Client.Droid.MainApp.VideoTutoial
{
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Exported = false)]
    public class VideoTutorialActivity : BaseActivity, VideoTutorialFragment.IObserver
    {
        protected override string Tag => this.GetType().Name;
        protected override bool IsToolbarVisible => false;
        protected override bool IsLayoutVisible => true;

        protected override bool IsDefaultWhiteBackground => false;

        public VideoTutorialActivity() : base() { }

        protected override string GetToolbarTitle()
        {
            return string.Empty;
        }

        protected override void ContinueWithActivityCreation(Bundle savedInstanceState)
        {
            // The fragment is added only on first creation; after a recreation the fragment
            // manager restores the existing one, so no duplicate is added.
            if (savedInstanceState == null)
            {
                var fragment = VideoTutorialFragment.NewInstance();
                this.AddFragment(fragment);
            }
        }

        void VideoTutorialFragment.IObserver.GoToSplash()
        {
            var intent = new Intent(this, typeof(ZalraLin.RenlaRia.Client.Droid.MainApp.App.Splash.SplashActivity));

            // SetFlags replaces any flags on the intent with ClearTask alone; Finish then removes
            // this activity from the back stack.
            intent.SetFlags(ActivityFlags.ClearTask);
            this.StartActivity(intent);
            this.Finish();
        }
    }
}
