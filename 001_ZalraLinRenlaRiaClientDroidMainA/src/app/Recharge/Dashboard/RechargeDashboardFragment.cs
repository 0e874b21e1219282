/*
 * Shows the recharge tabs in a ViewPager bound to a TabLayout. It opens on the tab given to
 * NewInstance and keeps the tab in view in the static currentPosition.
 */
using Android.OS;
using Android.Views;
using AndroidX.ViewPager.Widget;
using Google.Android.Material.Tabs;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Others;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Dashboard
{
    public class RechargeDashboardFragment : BaseRenlaRiaFragment
    {
        /// <summary>
        /// currentPosition is static, so every instance shares it and it outlives the fragment. It
        /// is reset to the start tab on each view creation and then follows page selection.
        /// </summary>
        public static int currentPosition;

        int startPosition;

        public static RechargeDashboardFragment NewInstance(int startPosition = RechargePagerAdapter.TAB_TOP_UP_SINGLE)
        {
            return new RechargeDashboardFragment { startPosition = startPosition };
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_recharge_dashboard, container, false);
            var viewPager = view.FindViewById<ViewPager>(Resource.Id.rechargeDashboard_viewPager);
            viewPager.Adapter = new RechargePagerAdapter(ChildFragmentManager, Activity as MainActivity);
            viewPager.PageSelected += (sender, e) => currentPosition = e.Position;
            view.FindViewById<TabLayout>(Resource.Id.rechargeDashboard_tabs).SetupWithViewPager(viewPager);
            // The PageSelected handler only tracks selections made through the pager, so the start
            // tab is written to currentPosition by hand here.
            currentPosition = startPosition;
            viewPager.CurrentItem = startPosition;
            return view;
        }
    }
}
