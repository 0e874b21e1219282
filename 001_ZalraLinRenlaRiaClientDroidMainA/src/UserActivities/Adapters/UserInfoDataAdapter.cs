/*
 * Generic list adapter over any IUserInfoData array. Each row shows the item's Label and Value.
 * The edit icon depends only on the editable flag given at construction, so it is shown on every
 * row or on none.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Common.Models.Interfaces;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Adapters
{
    // Rows of label and value of the user's data; editable rows show the edit icon.
    public class UserInfoDataAdapter<T> : BaseAdapter<T> where T : IUserInfoData
    {
        private readonly Activity activity;
        private readonly T[] items;
        private readonly bool editable;

        public UserInfoDataAdapter(Activity activity, T[] items, bool editable)
        {
            this.activity = activity;
            this.items = items;
            this.editable = editable;
        }

        public override int Count => items.Length;

        public override T this[int position] => items[position];

        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView ?? activity.LayoutInflater.Inflate(Resource.Layout.user_info_data_list_item, null);
            view.FindViewById<TextView>(Resource.Id.tvLabel).Text = items[position].Label;
            view.FindViewById<TextView>(Resource.Id.tvValue).Text = items[position].Value;
            // Set on every call so recycled rows stay right. Gone, unlike Invisible, leaves no
            // empty space where the icon would be.
            view.FindViewById(Resource.Id.ivEdit).Visibility = editable ? ViewStates.Visible : ViewStates.Gone;
            return view;
        }
    }
}
