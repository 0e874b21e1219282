/*
 * Records each fragment the base adapter instantiates, so CurrentView can pick the one whose
 * UserVisibleHint is set, or return null when none is.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using AndroidX.Fragment.App;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Components
{
    public abstract class MyFragmentStatePagerAdapter : FragmentStatePagerAdapter
    {
        readonly List<Fragment> pages = new List<Fragment>();

        protected MyFragmentStatePagerAdapter(FragmentManager fm) : base(fm)
        {
        }

        // The page the user sees.
        public Fragment CurrentView => pages.FirstOrDefault(f => f.UserVisibleHint);

        /// <summary>
        /// The base adapter creates or restores the fragment; this override only remembers it
        /// before returning it.
        /// </summary>
        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            var page = base.InstantiateItem(container, position);
            pages.Add(page as Fragment);
            return page;
        }
    }
}
