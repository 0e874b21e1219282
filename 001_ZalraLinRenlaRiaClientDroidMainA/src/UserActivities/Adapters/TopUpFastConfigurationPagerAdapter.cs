/*
 * Two-page adapter: position 0 yields a new TopUpFastConfigAssociatonFragment, and any other
 * position a new TopUpConfigAssocCompletedFragment.
 */
using AndroidX.Fragment.App;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Components;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Adapters
{
    // The pages of TopUpFastConfigurationActivity: the SIM and the card, the end.
    public class TopUpFastConfigurationPagerAdapter : MyFragmentStatePagerAdapter
    {
        public TopUpFastConfigurationPagerAdapter(FragmentManager fm) : base(fm) { }

        public override int Count => 2;

        /// <summary>
        /// Each call builds a fresh fragment. A position other than 0 or 1 also gives the
        /// completion page.
        /// </summary>
        public override Fragment GetItem(int position) => position == 0
            ? TopUpFastConfigAssociatonFragment.NewInstance()
            : TopUpConfigAssocCompletedFragment.NewInstance();
    }
}
