/*
 * Supplies the tabs of the promotion details pager. Description and tariff are always shown. A
 * third tab follows: similar promotions when there are any, otherwise an "other details"
 * description if HasOtherDetails is set, else no third tab. The constructor and GetItem test the
 * same conditions, so the tab count and the fragment built at each position agree. Tab titles come
 * from string resources.
 */
using Android.Content.Res;
using Android.Text;
using AndroidX.Fragment.App;
using AndroidX.ViewPager.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Components;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Enumerators;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.Promotions.GetPromotionDetails;
using ZalraLin.RenlaRia.Common.Utils;
using ZalraLin.RenlaRia.Common;
using System;
using System.Collections.Generic;
using ZalraLin.RenlaRia.Common.Utils.Extensions;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using Android.Views;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments
{
	public class PromotionDetailsPagerAdapter : WrappingViewPagerAdapter
	{
		//Class constants
		public const int TAB_PROMOTION_DETAILS_DESCRIPTION = 0;
		public const int TAB_PROMOTION_DETAILS_TARIFF = 1;
		public const int TAB_PROMOTION_DETAILS_LAST_TAB = 2;

		/// <summary>
		/// Title resource ids in tab order. Their length is the page count, so index i titles the
		/// page GetItem builds for position i.
		/// </summary>
		private readonly int[] tabTitleResIds;
		private readonly BaseRenlaRiaActivity mActivity;
		private Response mPromotion;
		private UserSim mUserSim;
		public override int Count => tabTitleResIds.Length;

		public PromotionDetailsPagerAdapter(FragmentManager fm, BaseRenlaRiaActivity activity, Response promotion, UserSim userSim) : base(fm)
		{
			mActivity = activity;
			mPromotion = promotion;
			mUserSim = userSim;
			List<int> l = new List<int> {
				Resource.String.promo_tab_description,
				Resource.String.promo_tab_tariff
			};

			// Examples: three similar promotions give three tabs with "similar" last. Null or
			// empty similar promotions with HasOtherDetails true give a "details" tab. With
			// neither, there are only two tabs.
			if (mPromotion.SimilarPromotions != null && mPromotion.SimilarPromotions.Length > 0 && mPromotion.SimilarPromotions != null)
			{
				l.Add(Resource.String.promo_tab_similar_promotions);
			}
			else if (mPromotion.HasOtherDetails)
			{
				l.Add(Resource.String.promo_tab_details);
			}
			tabTitleResIds = l.ToArray();
		}

		/// <summary>
		/// Builds a new fragment for the position each time it is called.
		/// </summary>
		public override AndroidX.Fragment.App.Fragment GetItem(int position)
		{
			switch (position)
			{
				case TAB_PROMOTION_DETAILS_DESCRIPTION:
					return PromotionDetailsDescriptionFragment.NewInstance(mActivity, mPromotion, PromotionDetailsDescriptionTypeEnum.Note);
				case TAB_PROMOTION_DETAILS_TARIFF:
					return PromotionDetailsTariffFragment.NewInstance(mActivity, mPromotion);
				case TAB_PROMOTION_DETAILS_LAST_TAB:
					if (mPromotion.SimilarPromotions != null && mPromotion.SimilarPromotions.Length > 0 && mPromotion.SimilarPromotions != null)
					{
						return PromotionDetailsSimilarPromoFragment.NewInstance(mActivity, mPromotion, mUserSim);
					}
					else if (mPromotion.HasOtherDetails)
					{
						return PromotionDetailsDescriptionFragment.NewInstance(mActivity, mPromotion, PromotionDetailsDescriptionTypeEnum.OtherDetails);
					}
					// Reached only at position 2 when neither condition holds. Count is then 2, so
					// this position is not requested; it and any unknown position fall through to
					// the exception.
					break;
			}
			throw new NotImplementedException($"Cannot implement promotion details tab for position {position}");
		}

		public override Java.Lang.ICharSequence GetPageTitleFormatted(int position)
		{
			// Turns the position's resource string into a Java string after the Capitalize
			// extension.
			return new Java.Lang.String(mActivity.GetString(tabTitleResIds[position]).Capitalize());
		}

		public override int GetItemPosition(Java.Lang.Object @object)
		{
			// PositionNone makes the ViewPager drop and rebuild every page after a data change
			// instead of keeping the current fragments.
			return PositionNone;
		}
	}
}
