/*
 * Pager adapter that builds one AvailablePromotionsPageFragment per AvailablePromotionPageDto.
 * Each page gets the activity, its page data, the current SIM, the SIM-change callback and the
 * mainChild reference. SetData and SetSim only change what later GetItem calls read, and Count
 * follows the last array given.
 */
using System;
using AndroidX.Fragment.App;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Adapters
{
    // One page (AvailablePromotionsPageFragment) per category of available promotions.
    public class AvailablePromotionsPagerAdapter : FragmentStatePagerAdapter
    {
        private readonly BaseUserActivity mActivity;
        private readonly Action<UserSim> mOnUserSimChange;
        /// <summary>
        /// Starts empty, so Count is 0 until SetData is called.
        /// </summary>
        private AvailablePromotionPageDto[] mPages = new AvailablePromotionPageDto[0];
        private UserSim mUserSim;

        /// <summary>
        /// Copied onto each page as GetItem creates it, so it has to be set before a page is built
        /// for that page to see it.
        /// </summary>
        public AvailablePromotionsFragment mainChild;

        public override int Count => mPages.Length;

        public AvailablePromotionsPagerAdapter(FragmentManager fm, BaseUserActivity activity, UserSim userSim, Action<UserSim> onUserSimChange) : base(fm)
        {
            mActivity = activity;
            mUserSim = userSim;
            mOnUserSimChange = onUserSimChange;
        }

        /// <summary>
        /// A null array becomes an empty one, giving zero pages instead of an exception.
        /// </summary>
        public void SetData(AvailablePromotionPageDto[] pages) => mPages = pages ?? new AvailablePromotionPageDto[0];

        public void SetSim(UserSim userSim) => mUserSim = userSim;

        public override Fragment GetItem(int position)
        {
            // position must be below the length of the array last passed to SetData.
            var page = AvailablePromotionsPageFragment.NewInstance(mActivity, mPages[position], mUserSim, mOnUserSimChange);
            page.mainChild = mainChild;
            return page;
        }

        public override Java.Lang.ICharSequence GetPageTitleFormatted(int position) => new Java.Lang.String(mPages[position].Title);
    }
}
