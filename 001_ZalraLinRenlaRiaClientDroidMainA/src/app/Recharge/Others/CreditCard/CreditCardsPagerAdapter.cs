/*
 * Feeds card pages to a ViewPager from one of two lists, chosen by the constructor. With a
 * RechargeCardDto list there is one page per card. With a CreditCardInfo list there is one page
 * per card plus a trailing page built with a null card: 3 cards give Count 4, and positions 0 to 2
 * show cards while position 3 is the empty page. GetItemPosition returns PositionNone, so
 * NotifyDataSetChanged rebuilds every page and changes from SetCreditCards or
 * SetAutomaticRechargeDelegate are picked up.
 */
using System.Collections.Generic;
using System.Linq;
using AndroidX.Fragment.App;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Models.Interfaces;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using Java.Lang;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Others.CreditCard
{
    public class CreditCardsPagerAdapter : FragmentStatePagerAdapter
    {
        #region Private fields

        IEnumerable<CreditCardInfo> creditCards;
        IEnumerable<RechargeCardDto> newCreditCards;
        IAutomaticRechargeDelegate automaticRechargeDelegate;

        #endregion

        #region Properties

        public override int Count
        {
            get
            {
                // The DTO list, when present, wins over the CreditCardInfo list and adds no extra
                // page. With neither list, the pager is empty.
                if (newCreditCards != null)
                    return newCreditCards.Count();
                
                if (creditCards != null)
                    return creditCards.Count() + 1;
                
                return 0;
            }
        }

        #endregion

        #region Public methods

        public CreditCardsPagerAdapter(FragmentManager fm, IEnumerable<CreditCardInfo> creditCards) : base(fm)
        {
            this.creditCards = creditCards;
        }

        public CreditCardsPagerAdapter(FragmentManager fm, IEnumerable<RechargeCardDto> newCreditCards) : base(fm)
        {
            this.newCreditCards = newCreditCards;
        }

        public override Fragment GetItem(int position)
        {
            if (newCreditCards != null)
            {
                return CreditCardFragment.NewInstanceDto(newCreditCards.ElementAt(position));
            }

            // The last position is the extra page past the real cards, so it gets a null card.
            if (position == Count - 1)
            {
                return CreditCardFragment.NewInstance(null, automaticRechargeDelegate);
            }

            return CreditCardFragment.NewInstance(creditCards.ElementAt(position), automaticRechargeDelegate);
        }

        /// <summary>
        /// Returns null when the adapter was built from the CreditCardInfo list.
        /// </summary>
        public RechargeCardDto GetCurrentCard(int pos)
        {
           return newCreditCards?.ElementAt(pos);
        }

        public void SetCreditCards(IEnumerable<CreditCardInfo> creditCards)
        {
            this.creditCards = creditCards;
        }

        /// <summary>
        /// Only fragments created after this call get the new delegate. PositionNone makes the next
        /// NotifyDataSetChanged recreate existing pages with it.
        /// </summary>
        public void SetAutomaticRechargeDelegate(IAutomaticRechargeDelegate automaticRechargeDelegate)
        {
            this.automaticRechargeDelegate = automaticRechargeDelegate;
        }

        public override int GetItemPosition(Object @object)
        {
            // Reporting every page as gone makes the ViewPager destroy and recreate all pages on
            // each data change, instead of keeping stale fragments.
            return PositionNone;
        }

        #endregion
    }
}
