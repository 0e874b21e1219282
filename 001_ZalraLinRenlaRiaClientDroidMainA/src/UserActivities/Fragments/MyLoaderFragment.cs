/*
 * Shows a loading screen by inflating the loader layout; it has no other state or behavior, and
 * NewInstance just constructs it.
 */
using Android.Content.Res;
using Android.OS;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Abstracts;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments
{
    public class MyLoaderFragment : BaseRenlaRiaFragment
    {
        public static MyLoaderFragment NewInstance()
        {
            var myLoaderFragment = new MyLoaderFragment();
            return myLoaderFragment;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false because the fragment manager adds the returned view to the
            // container itself.
            var view = inflater.Inflate(Resource.Layout.loader_fragment, container, false);
            return view;
        }
    }
}
