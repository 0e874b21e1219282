/*
 * Base for step-by-step flows. Subclasses assign viewPager, vpAdapter and progressBar, and may set
 * onActionBarUpClick. When it is set, both the toolbar up button and the back key run it.
 * SetDefaultActionBarUpClick installs the step-back handler, which finishes the activity from the
 * first page.
 */
using System;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Components;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Abstracts
{
    // A flow of pages (ProgressChildFragment) on a pager that does not swipe, with a progress bar; up and back go to the page before.
    public abstract class BaseProgressActivityOld : BaseRenlaRiaActivity
    {
        protected NonSwipeableViewPager viewPager;
        protected MyFragmentStatePagerAdapter vpAdapter;
        protected ProgressBar progressBar;

        /// <summary>
        /// When this is null, up finishes the activity and back falls to the system default.
        /// </summary>
        protected Action onActionBarUpClick;

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId != Android.Resource.Id.Home) return base.OnOptionsItemSelected(item);
            if (onActionBarUpClick != null) onActionBarUpClick(); else Finish();
            return true;
        }

        public override void OnBackPressed()
        {
            if (onActionBarUpClick != null) onActionBarUpClick(); else base.OnBackPressed();
        }

        public virtual void GoToNextPage()
        {
            if (viewPager.CurrentItem < viewPager.Adapter.Count) viewPager.SetCurrentItem(viewPager.CurrentItem + 1, false);
        }

        /// <summary>
        /// The integer division runs first. With 3 pages, 100 / 3 = 33, so the bar reads 33, 66,
        /// 99. With 4 pages it reads 25, 50, 75, 100. More than 100 pages gives 0, and no pages
        /// throws a DivideByZeroException.
        /// </summary>
        protected void SetProgressBarIndicator() => progressBar.Progress = 100 / viewPager.Adapter.Count * (viewPager.CurrentItem + 1);

        protected void SetDefaultActionBarUpClick() => onActionBarUpClick = () => { if (viewPager.CurrentItem > 0) viewPager.SetCurrentItem(viewPager.CurrentItem - 1, false); else Finish(); };
    }
}
