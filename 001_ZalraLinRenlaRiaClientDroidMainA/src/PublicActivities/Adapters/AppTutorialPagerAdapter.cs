/*
 * A pager adapter builds one tutorial page fragment per carousel item, chosen by position from an
 * internal list. SetItems replaces the list's contents, and Count reads the list live, so the
 * pager has to be told of changes after items are replaced.
 */
namespace ZalraLin.RenlaRia.Client.Droid.MainApp.PublicActivities.Adapters
{
    using System.Collections.Generic;
    using System.Linq;
    using AndroidX.Fragment.App;
    using ZalraLin.RenlaRia.Client.Droid.MainApp.PublicActivities.Fragments;
    using ZalraLin.RenlaRia.Common.Models;

    public class AppTutorialPagerAdapter : FragmentPagerAdapter
    {
        public List<AppCarouselItem> items;

        public AppTutorialPagerAdapter(FragmentManager fragmentManager) : base(fragmentManager)
        {
            this.items = new List<AppCarouselItem>();
        }

        public override int Count => this.items.Count();

        public override AndroidX.Fragment.App.Fragment GetItem(int position)
        {
            return AppTutorialPageFragment.NewInstance(this.items[position]);
        }

        public void SetItems(IEnumerable<AppCarouselItem> items)
        {
            this.items.Clear();
            this.items.AddRange(items);
        }
    }
}
