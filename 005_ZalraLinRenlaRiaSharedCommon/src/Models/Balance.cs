/*
 * Turns a balance response into one Balance per list element and tags each with the phone number
 * the caller passes in. Amount joins the value and currency text for display.
 */
using System.Collections.Generic;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.TrafficCosts.GetBalance;

namespace ZalraLin.RenlaRia.Shared.Common.Models
{
    public class Balance
    {
        /// <summary>
        /// Neither Create sets Id, so it stays 0.
        /// </summary>
        public int Id { get; set; }
        public string PhoneNumber { get; set; }
        public string Type { get; set; }
        public string Description { get; set; }
        public string AmountValue { get; set; }
        public string AmountCurrency { get; set; }
        /// <summary>
        /// Plain concatenation with no separator: value "10" and currency "€" give "10€". A null
        /// part counts as an empty string.
        /// </summary>
        public string Amount => AmountValue + AmountCurrency;

        /// <summary>
        /// Keeps the order of dto.List. A null list throws when the foreach starts.
        /// </summary>
        public static IEnumerable<Balance> Create(Response dto, string phoneNumber)
        {
            List<Balance> returnedValue = new List<Balance>();
            foreach (BalanceElement item in dto.List)
                returnedValue.Add(Create(item, phoneNumber));

            return returnedValue;
        }

        public static Balance Create(BalanceElement dto, string phoneNumber)
        {
            return new Balance
            {
                Description = dto.Description,
                PhoneNumber = phoneNumber,
                AmountCurrency = dto.Value.Currency,
                AmountValue = dto.Value.Value,
                Type = dto.Type
            };
        }
    }
}
