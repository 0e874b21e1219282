using SQLite.Net.Attributes;
using ZalraLin.RenlaRia.Shared.Common.Models.Interfaces;

namespace ZalraLin.RenlaRia.Shared.Common.Models
{
    [Table("ActivePromotion")]
    public class ActivePromotion : ISqliteObj
    {
        [Column("Id"), AutoIncrement, PrimaryKey]
        public int Id { get; set; }

        [Column("Name")]
        public string Name { get; set; }
    }
}
