/*
 * Runs a step-by-step flow in a non-swipeable ViewPager, with a progress bar showing how far along
 * the user is. The toolbar up button and the back key both call onActionBarUpClick when it is set;
 * otherwise they finish or go back as usual. SetDefaultActionBarUpClick makes them step back one
 * page and finish on the first page. Subclasses must set viewPager, its adapter and progressBar
 * before OnResume, which animates the bar.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Components;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.ProgressBarAnimation;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts.Latest
{
    public abstract class BaseProgressActivity : BaseActivity
    {
        protected NonSwipeableViewPager viewPager;
        protected MyFragmentStatePagerAdapter vpAdapter;
        protected ProgressBar progressBar;

        protected Action onActionBarUpClick;

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                if (onActionBarUpClick != null)
                {
                    onActionBarUpClick();
                }
                else
                {
                    Finish();
                }
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        public override void OnBackPressed()
        {
            if (onActionBarUpClick != null)
            {
                onActionBarUpClick();
            }
            else
            {
                base.OnBackPressed();
            }
        }

        public virtual void GoToNextPage()
        {
            if (viewPager.CurrentItem < viewPager.Adapter.Count)
            {
                viewPager.SetCurrentItem(viewPager.CurrentItem + 1, false);
            }
        }

        protected void SetProgressBarIndicator()
        {
            // Integer division: with 4 pages, page index 1 gives 100 / 4 * 2 = 50, and the bar
            // animates from its current value to 50 over 500 ms.
            var anim = new ProgressBarAnimation(progressBar, progressBar.Progress, (Convert.ToInt32(100 / viewPager.Adapter.Count * (viewPager.CurrentItem + 1))));
            anim.Duration = 500;
            progressBar.StartAnimation(anim);
        }

        protected void SetDefaultActionBarUpClick()
        {
            onActionBarUpClick = () =>
            {
                // Page 0 has no earlier step, so the activity finishes instead.
                if (viewPager.CurrentItem > 0)
                {
                    viewPager.SetCurrentItem(viewPager.CurrentItem - 1, false);
                }
                else
                {
                    Finish();
                }
            };
        }

        protected override void OnResume()
        {
            base.OnResume();
            SetProgressBarIndicator();
        }
    }
}
