/*
 * Shows the promotions from one SecondPage in a vertical RecyclerView with dividers. The data
 * comes from NewInstance or, after the framework recreates the fragment, from the saved instance
 * state bundle, and the adapter is built from it in OnCreate.
 */
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Dashboard.Adapters;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.ItemDecorators;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.Home.GetHomeInfo;
using System.Linq;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.Dashboard.Fragments
{
    public class DashboardPromotionsFragment : BaseRenlaRiaFragment
    {
        /// <summary>
        /// Bundle key under which data is saved and restored.
        /// </summary>
        private const string SAVED_INSTANCE_STATE_DATA = "data";

        private SecondPage data;

        private AndroidX.RecyclerView.Widget.RecyclerView lvPromotions;
        private DashboardPromotionsAdapter lvPromotionsAdapter;
        
        public static DashboardPromotionsFragment NewInstance(SecondPage data)
        {
            return new DashboardPromotionsFragment
            {
                data = data
            };
        }

        public override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            // Restoring before base.OnCreate ensures data is set before the adapter is built
            // below; a fragment recreated by the framework only gets its data this way.
            if (savedInstanceState != null)
            {
                data = savedInstanceState.GetObj<SecondPage>(SAVED_INSTANCE_STATE_DATA);
            }

            base.OnCreate(savedInstanceState);

            // The adapter needs non-null data and takes a snapshot array of its promotions; the
            // activity must be MainActivity.
            lvPromotionsAdapter = new DashboardPromotionsAdapter((MainActivity)Activity, data.Promotions.ToArray());
        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            Android.Views.View view = inflater.Inflate(Resource.Layout.fragment_dashboard_promotions, container, false);
            lvPromotions = view.FindViewById<AndroidX.RecyclerView.Widget.RecyclerView>(Resource.Id.LV_Promotions);
            
            AndroidX.RecyclerView.Widget.LinearLayoutManager layoutManager = new AndroidX.RecyclerView.Widget.LinearLayoutManager(Activity);
            layoutManager.Orientation = AndroidX.RecyclerView.Widget.RecyclerView.Vertical;
            lvPromotions.SetLayoutManager(layoutManager);
            // Adds a divider between rows using the given drawable.
            lvPromotions.AddItemDecoration(new DividerItemDecoration(Context, Resource.Drawable.divider_background_layer_2));
            lvPromotions.SetAdapter(lvPromotionsAdapter);
            return view;
        }

        public override void OnSaveInstanceState(Android.OS.Bundle outState)
        {
            // Saves data so a recreated fragment, built without NewInstance, can rebuild its
            // adapter in OnCreate.
            outState.PutObj(SAVED_INSTANCE_STATE_DATA, data);
            base.OnSaveInstanceState(outState);
        }
    }
}
