/*
 * RecyclerView adapter for active promotions. SetData replaces the promotions and the SIM but
 * sends no change notification, so the caller must do that. Each holder is created with the card
 * width and the refresh action. Each bind hands the holder its promotion, the SIM and the
 * activity.
 */
using System;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.YourPromotions
{
    // The active promotions of a SIM, one YourPromotionHolder card each.
    public class YourPromotionsAdapter : RecyclerView.Adapter
    {
        private readonly MainActivity mActivity;
        private readonly int mCardWidth;
        private readonly Action mRefreshAction;
        private ActivePromotionDto[] mPromotions = new ActivePromotionDto[0];
        private UserSim mUserSim;

        public YourPromotionsAdapter(MainActivity activity, int cardWidth, Action refreshAction)
        {
            mActivity = activity;
            mCardWidth = cardWidth;
            mRefreshAction = refreshAction;
        }

        /// <summary>
        /// NotifyDataSetChanged is not called here, so the list keeps its old rows until the caller
        /// notifies the adapter.
        /// </summary>
        public void SetData(ActivePromotionDto[] promotions, UserSim userSim)
        {
            // A null array becomes empty, so ItemCount stays valid.
            mPromotions = promotions ?? new ActivePromotionDto[0];
            mUserSim = userSim;
        }

        public override int ItemCount => mPromotions.Length;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Inflates with the activity as context, and each holder gets the same card width and
            // refresh action.
            return new YourPromotionHolder(LayoutInflater.From(mActivity).Inflate(Resource.Layout.item_your_promotion, parent, false), mCardWidth, mRefreshAction);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            ((YourPromotionHolder)holder).RefreshData(mPromotions[position], mUserSim, mActivity);
        }
    }
}
