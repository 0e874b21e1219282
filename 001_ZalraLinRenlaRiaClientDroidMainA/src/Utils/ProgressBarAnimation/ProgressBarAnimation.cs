/*
 * An Android Animation that moves a ProgressBar's Progress linearly between two values as the
 * animation's interpolated time runs.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.ProgressBarAnimation
{
    public class ProgressBarAnimation : Animation
    {
        private Android.Widget.ProgressBar progressBar;
        private float from;
        private float to;

        public ProgressBarAnimation(Android.Widget.ProgressBar progressBar, float from, float to)
        {
            this.progressBar = progressBar;
            this.from = from;
            this.to = to;
        }

        protected override void ApplyTransformation(float interpolatedTime, Transformation t)
        {
            base.ApplyTransformation(interpolatedTime, t);
            // Example: from 0 to 100 at interpolatedTime 0.25 gives 25. The cast truncates, so
            // 33.9 becomes 33. A custom Interpolator on the animation reshapes interpolatedTime
            // before it arrives here.
            float value = from + (to - from) * interpolatedTime;
            // The bar may be null, in which case each frame is skipped.
            if (progressBar != null)
            {
                progressBar.Progress = (int)value;
            }
        }
    }
}
