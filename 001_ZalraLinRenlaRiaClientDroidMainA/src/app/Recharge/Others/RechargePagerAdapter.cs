/*
 * Supplies the recharge screen's tabs: single, automatic and, only when UserInfoLogic reports the
 * cash desk as visible, an in-cassa tab. The constructor fixes the tab set once, which sets both
 * the title list, whose length is Count, and which fragments exist. Every fragment is created up
 * front, and GetItem hands back the same instances on each call. The TAB_ constants are the
 * positions of the titles in tabTitleResIds.
 */
using System;
using AndroidX.Fragment.App;
using Java.Lang;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Components;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Tabs.MyRicarica;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Tabs.Automatic;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Tabs.Single;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Others
{
    public class RechargePagerAdapter : MyFragmentStatePagerAdapter
    {
        public const int TAB_TOP_UP_SINGLE = 0;
        public const int TAB_TOP_UP_AUTOMATIC = 1;
        public const int TAB_TOP_UP_IN_CASSA = 2;

        readonly int[] tabTitleResIds;

        /// <summary>
        /// Used to create the single and in-cassa fragments and to look up tab titles.
        /// </summary>
        readonly MainActivity mActivity;

        BaseRenlaRiaFragment _singleFragment;

        BaseRenlaRiaFragment _automaticFragment;

        BaseRenlaRiaFragment _incassaFragment;

        public override int Count => tabTitleResIds.Length;

        public RechargePagerAdapter(FragmentManager fm, MainActivity activity) : base(fm)
        {
            this.mActivity = activity;

            // With the cash desk hidden, only two titles exist, so Count is 2 and the pager never
            // asks for position 2. _incassaFragment then stays null.
            if (!UserInfoLogic.Instance.IsCashDeskVisible)
            {
                tabTitleResIds = new[]
                            {
                                Resource.String.recharge_title,
                                Resource.String.automatic_title
                            };
            }
            else
            {
                tabTitleResIds = new[]
                {
                                Resource.String.recharge_title,
                                Resource.String.automatic_title,
                                Resource.String.title_recharge_cassa
                            };

                _incassaFragment = RechargeInCassaFragment.NewInstance(mActivity);
            }

            _singleFragment = RechargeSingleFragment.NewInstance(mActivity);

            _automaticFragment = RechargeAutomaticFragment.NewInstance();
        }

        /// <summary>
        /// Positions 0 to 2 map to the TAB_ constants. Any other position throws.
        /// </summary>
        public override Fragment GetItem(int position)
        {
            switch (position)
            {
                case TAB_TOP_UP_SINGLE:

                    return _singleFragment;

                case TAB_TOP_UP_AUTOMATIC:

                    return _automaticFragment;

                case TAB_TOP_UP_IN_CASSA:

                    return _incassaFragment;

                default:
                    throw new NotImplementedException("Cannot implement top up tab for position " + position);
            }
        }

        public override ICharSequence GetPageTitleFormatted(int position)
        {
            // Looks up the title resource for the position and wraps the text in a Java string,
            // because the pager expects an ICharSequence.
            return new Java.Lang.String(mActivity.GetString(tabTitleResIds[position]));
        }
    }
}
