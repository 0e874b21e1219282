/*
 * ListView adapter over an array fixed at construction. GetView reuses convertView when there is
 * one and otherwise inflates item_label_value, then fills in the label and value of that position.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.YourPromotions
{
    // Label and value rows of a promotion (minutes, SMS, data...).
    public class YourPromotionsDetailsAdapter : BaseAdapter<LabelValueItemDto>
    {
        private readonly Activity mContext;
        private readonly LabelValueItemDto[] mItems;

        public YourPromotionsDetailsAdapter(Activity context, LabelValueItemDto[] items)
        {
            mContext = context;
            // A null array becomes empty, so Count is 0 instead of failing.
            mItems = items ?? new LabelValueItemDto[0];
        }

        public override int Count => mItems.Length;

        public override LabelValueItemDto this[int position] => mItems[position];

        /// <summary>
        /// The id is the position itself, since the items have no id of their own.
        /// </summary>
        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // A recycled view keeps its old texts until both are overwritten below, so every bind
            // must set both fields.
            var view = convertView ?? mContext.LayoutInflater.Inflate(Resource.Layout.item_label_value, null);
            view.FindViewById<TextView>(Resource.Id.tvLabelValueLabel).Text = mItems[position].Label;
            view.FindViewById<TextView>(Resource.Id.tvLabelValueValue).Text = mItems[position].Value;
            return view;
        }
    }
}
