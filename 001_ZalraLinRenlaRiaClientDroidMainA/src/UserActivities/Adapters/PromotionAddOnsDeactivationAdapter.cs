/*
 * Models add-ons offered for deactivation, grouped by channel type, and shows each group as a
 * selectable list row. PromotionAddOnsDeactivationObj holds a group's items and derives its label:
 * a localized string for the three known channels, otherwise the channel name capitalized. The
 * adapter draws each group with one sub-row per item and highlights the group that equals the
 * selected one. The selection is set from outside through SetSelectedItem and cleared by SetData.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Helpers;
using ZalraLin.RenlaRia.Common.Utils.Extensions;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using Android.Views;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Adapters
{
    public class PromotionAddOnsDeactivationObj
    {
        /// <summary>
        /// Kept only so that Label can read localized strings; it is set by Create.
        /// </summary>
        Context context;
        public IEnumerable<PromotionAddOnsDeactivationObjItem> Items { get; private set; }
        public string ChannelType { get; private set; }
        public bool IsChecked { get; set; }

        /// <summary>
        /// For example, "voce" shows the global_calls string, while a channel type such as
        /// "roaming" shows as returned by Capitalize.
        /// </summary>
        public string Label
        {
            get
            {
                switch (ChannelType)
                {
                    case "voce":
                        return context.GetString(Resource.String.global_calls);
                    case "internet":
                        return context.GetString(Resource.String.global_data);
                    case "sms":
                        return context.GetString(Resource.String.global_sms);
                }
                return ChannelType.Capitalize();
            }
        }

        /// <summary>
        /// Two groups are equal when their ChannelType matches, whatever their items or IsChecked;
        /// GetView uses this to find the selected row.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (!(obj is PromotionAddOnsDeactivationObj))
                return false;

            if ((obj as PromotionAddOnsDeactivationObj).ChannelType != this.ChannelType)
                return false;

            return true;

        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Every group is created unchecked.
        /// </summary>
        public static PromotionAddOnsDeactivationObj Create(Context context, string channelType, IEnumerable<PromotionAddOnsDeactivationObjItem> items)
        {
            return new PromotionAddOnsDeactivationObj()
            {
                context = context,
                ChannelType = channelType,
                IsChecked = false,
                Items = items
            };
        }

    }

    public class PromotionAddOnsDeactivationObjItem
    {
        public string ChannelType { get; private set; }
        public string AmountLabel { get; private set; }
        public string Cost { get; private set; }

        /// <summary>
        /// Plain value holder; the adapter's sub-rows display AmountLabel and Cost.
        /// </summary>
        public static PromotionAddOnsDeactivationObjItem Create(string channelType, string amountLabel, string cost)
        {
            return new PromotionAddOnsDeactivationObjItem()
            {
                ChannelType = channelType,
                AmountLabel = amountLabel,
                Cost = cost
            };
        }
    }

    public class PromotionAddOnsDeactivationAdapter : BaseAdapter<PromotionAddOnsDeactivationObj>
    {

        Android.App.Activity context;

        PromotionAddOnsDeactivationObj[] items;

        /// <summary>
        /// Null means nothing is selected; Equals(null) returns false, so no row is highlighted.
        /// </summary>
        PromotionAddOnsDeactivationObj mSelectedAddon;

        public PromotionAddOnsDeactivationObj SelectedAddon => mSelectedAddon;

        public override int Count => items.Length;

        public override PromotionAddOnsDeactivationObj this[int position] => items[position];

        public PromotionAddOnsDeactivationAdapter(Android.App.Activity context, PromotionAddOnsDeactivationObj[] items)
        {
            this.context = context;
            this.items = items;
        }


        public override long GetItemId(int position)
        {
            return position;
        }


        /// <summary>
        /// convertView is reused when it is given, so every visual property of the row is rewritten
        /// on each bind.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView;
            if (view == null)
                view = context.LayoutInflater.Inflate(Resource.Layout.PromotionAddOnsDeactivationListRow, null);

            var item = items[position];

            view.FindViewById<TextView>(Resource.Id.cellTxtTitle).Text = item.Label;

            AddAddonsRows(view.FindViewById<LinearLayout>(Resource.Id.addons_container), item.Items);

            var columnWrapper = view.FindViewById<LinearLayout>(Resource.Id.column_wrapper);

            var imgView = view.FindViewById<ImageView>(Resource.Id.addon_radio_img_view);

            // The selected row shows the radio image and the selected background. Other rows use
            // Invisible rather than Gone, so the image keeps its space and the layout does not
            // shift.
            if (item.Equals(mSelectedAddon))
            {
                imgView.Visibility = ViewStates.Visible;
                columnWrapper.SetBackgroundResource(Resource.Drawable.options_background_selected);

            }
            else
            {
                imgView.Visibility = ViewStates.Invisible;
                columnWrapper.SetBackgroundResource(Resource.Drawable.options_background);
            }

            return view;
        }

        /// <summary>
        /// Clears the container first, so a recycled row does not keep the previous group's
        /// sub-rows.
        /// </summary>
        void AddAddonsRows(LinearLayout mainView, IEnumerable<PromotionAddOnsDeactivationObjItem> items)
        {

            mainView.RemoveAllViews();

            foreach (var item in items)
            {
                View childView = LayoutInflater.From(context).Inflate(Resource.Layout.PromotionAddOnsDeactivationListRowData, null);

                childView.FindViewById<TextView>(Resource.Id.cellTxtAmountLabel).Text = item.AmountLabel;
                childView.FindViewById<TextView>(Resource.Id.cellTxtCost).Text = item.Cost;
                mainView.AddView(childView);
            }
        }

        /// <summary>
        /// Also clears the selection, since the old selected group may be absent from the new data.
        /// It does not redraw the list.
        /// </summary>
        public void SetData(PromotionAddOnsDeactivationObj[] data)
        {
            items = data;
            mSelectedAddon = null;
        }

        /// <summary>
        /// Does not redraw; the caller needs NotifyDataSetChanged for the highlight to move.
        /// </summary>
        public void SetSelectedItem(PromotionAddOnsDeactivationObj item)
        {
            mSelectedAddon = item;
        }
    }
}
