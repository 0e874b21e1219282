using ZalraLin.RenlaRia.Shared.Common.Models.Interfaces;
using SQLite.Net.Attributes;

namespace ZalraLin.RenlaRia.Shared.Common.Models
{
    [Table("TariffPlan")]
    public class TariffPlan : ISqliteObj
    {
        [Column("Id"), PrimaryKey]
        public string Id { get; set; }
    }
}
