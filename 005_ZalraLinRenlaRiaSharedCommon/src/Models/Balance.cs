using System.Collections.Generic;
using SQLite.Net.Attributes;
using ZalraLin.RenlaRia.Shared.Common.Models.Interfaces;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.TrafficCosts.GetBalance;

namespace ZalraLin.RenlaRia.Shared.Common.Models
{
    [Table(nameof(Balance))]
    public class Balance : ISqliteObj
    {
        [PrimaryKey, AutoIncrement, Column(nameof(Id))]
        public int Id { get; set; }
        [Column(nameof(PhoneNumber))]
        public string PhoneNumber { get; set; }
        [Column(nameof(Type))]
        public string Type { get; set; }
        [Column(nameof(Description))]
        public string Description { get; set; }
        [Column(nameof(AmountValue))]
        public string AmountValue { get; set; }
        [Column(nameof(AmountCurrency))]
        public string AmountCurrency { get; set; }
        [Ignore]
        public string Amount => AmountValue + AmountCurrency;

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
