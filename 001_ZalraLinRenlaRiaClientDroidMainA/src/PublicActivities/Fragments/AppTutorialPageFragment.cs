/*
 * NewInstance keeps the carousel item in a field and also copies its title and description into
 * the arguments bundle. OnCreateView prefers the field and falls back to the bundle.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Common.Models;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.PublicActivities.Fragments
{
    // One page of the tutorial carousel: its title and description.
    public class AppTutorialPageFragment : BaseRenlaRiaFragment
    {
        AppCarouselItem item;

        public static AppTutorialPageFragment NewInstance(AppCarouselItem item)
        {
            var args = new Bundle();
            // The bundle is what the framework restores when it recreates the fragment through its
            // parameterless constructor, and then the item field is null.
            args.PutString("title", item.Title);
            args.PutString("description", item.Description);
            return new AppTutorialPageFragment { item = item, Arguments = args };
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_app_tutorial_page, container, false);
            // For example, after recreation item is null, so the title is read from the "title"
            // argument instead.
            view.FindViewById<TextView>(Resource.Id.tvTutorialTitle).Text = item?.Title ?? Arguments?.GetString("title");
            view.FindViewById<TextView>(Resource.Id.tvTutorialDescription).Text = item?.Description ?? Arguments?.GetString("description");
            return view;
        }
    }
}
