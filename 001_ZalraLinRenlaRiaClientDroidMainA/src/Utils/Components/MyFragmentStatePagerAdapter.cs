using AndroidX.Fragment.App;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Components
{
    public abstract class MyFragmentStatePagerAdapter : FragmentStatePagerAdapter
    {
        protected MyFragmentStatePagerAdapter(FragmentManager fm) : base(fm)
        {
        }
    }
}
