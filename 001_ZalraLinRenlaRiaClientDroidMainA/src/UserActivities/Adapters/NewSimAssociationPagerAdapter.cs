/*
 * Maps positions of a fixed three-page flow to new fragments. Position 0 gives
 * NotAssociatedSimFragment, 1 gives NotAssociatedSimVerificationFragment, and any other position
 * gives SimAssociationCompletedFragment.
 */
using AndroidX.Fragment.App;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.SimAssociation;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Components;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Adapters
{
    // The pages of NewSimAssociationActivity: the number, the SMS code, the end.
    public class NewSimAssociationPagerAdapter : MyFragmentStatePagerAdapter
    {
        public NewSimAssociationPagerAdapter(FragmentManager fm) : base(fm) { }

        public override int Count => 3;

        /// <summary>
        /// Each call builds a fresh fragment. The discard arm covers position 2 and also any value
        /// past it.
        /// </summary>
        public override Fragment GetItem(int position) => position switch
        {
            0 => NotAssociatedSimFragment.NewInstance(),
            1 => NotAssociatedSimVerificationFragment.NewInstance(),
            _ => SimAssociationCompletedFragment.NewInstance()
        };
    }
}
