using SQLite.Net.Attributes;
using ZalraLin.RenlaRia.Shared.Common.Models.Interfaces;

namespace ZalraLin.RenlaRia.Shared.Common.Models
{
    [Table("AvailablePromotion")]
    public class AvailablePromotion : ISqliteObj
    {
        [Column("Id"), PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        [Column("Name")]
        public string Name { get; set; }
    }
}
