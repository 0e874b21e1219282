/*
 * RecyclerView adapter with one row per StoreAppCategory. Each row is an AppStoreCategoryHolder
 * that receives the activity as a BaseUserActivity and is filled with its category when bound.
 * SetData only swaps the array and does not notify the RecyclerView, so the rows change only once
 * a refresh is requested elsewhere.
 */
using Android.App;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UsersActivities.Holders;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Adapters
{
    // The partner store: one block of app icons per category.
    public class AppStoreCategoriesAdapter : RecyclerView.Adapter
    {
        Activity activity;
        StoreAppCategory[] items;

        public AppStoreCategoriesAdapter(Activity activity, StoreAppCategory[] items)
        {
            this.activity = activity;
            this.items = items;
        }

        /// <summary>
        /// The array must not be null, since Count reads its Length.
        /// </summary>
        public override int ItemCount => items.Length;

        public void SetData(StoreAppCategory[] categories) => items = categories;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
            => new AppStoreCategoryHolder(activity.LayoutInflater.Inflate(Resource.Layout.user_store_app_category, parent, false), (BaseUserActivity)activity);

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
            => ((AppStoreCategoryHolder)holder).RefreshData(items[position], activity);
    }
}
