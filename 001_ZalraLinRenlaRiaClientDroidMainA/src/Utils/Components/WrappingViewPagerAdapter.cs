using AndroidX.Fragment.App;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Components
{
    // Pager adapter for pagers as tall as their current page.
    public abstract class WrappingViewPagerAdapter : FragmentStatePagerAdapter
    {
        protected WrappingViewPagerAdapter(FragmentManager fm) : base(fm)
        {
        }
    }
}
