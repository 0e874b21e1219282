/*
 * Builds a fixed list of page fragments once, in the constructor, from the home response. The
 * pager then reads that list by index through Count and GetItem. With no response the list stays
 * empty and the pager shows zero pages.
 */
using System.Collections.Generic;
using System.Linq;
using AndroidX.Fragment.App;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Dashboard.Fragments;
using Response = ZalraLin.RenlaRia.Common.Proxies.Dtos.Home.GetHomeInfo.Response;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.Dashboard.Adapters
{
    // The dashboard's pages: one counters section for each item of the home's first page, then the active promotions.
    public class DashboardPagerAdapter : FragmentStatePagerAdapter
    {
        private readonly List<Fragment> pages = new List<Fragment>();

        public DashboardPagerAdapter(FragmentManager fm, Response homeData = null) : base(fm)
        {
            if (homeData == null)
                return;

            // A missing first page or list is replaced by an empty array, so the loop runs zero
            // times. Each item gets its own section fragment, which carries the first page's two
            // welcome values.
            foreach (var item in homeData.FirstPage?.List ?? new Common.Proxies.Dtos.Home.GetHomeInfo.FirstPageItem[0])
            {
                var section = DashboardCountersSectionFragment.NewInstance(Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity as Abstracts.BaseRenlaRiaActivity);
                section.SetData(item, homeData.FirstPage.WelcomeUsa, homeData.FirstPage.WelcomeSwiss);
                pages.Add(section);
            }

            // The promotions page is added only when the second page has at least one promotion; a
            // null second page or null list both fail the == true test. Example: two first-page
            // items and one promotion give Count 3, with promotions at position 2.
            if (homeData.SecondPage?.Promotions?.Any() == true)
                pages.Add(DashboardPromotionsFragment.NewInstance(homeData.SecondPage));
        }

        public override int Count => pages.Count;

        public override Fragment GetItem(int position) => pages[position];
    }
}
