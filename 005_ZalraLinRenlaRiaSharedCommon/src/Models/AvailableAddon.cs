using ZalraLin.RenlaRia.Shared.Common.Models.Interfaces;
using SQLite.Net.Attributes;

namespace ZalraLin.RenlaRia.Shared.Common.Models
{
    [Table("AvailableAddon")]
    public class AvailableAddon : ISqliteObj
    {
        [Column("Id"), PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        [Column("ChannelType")]
        public string ChannelType { get; set; }
    }
}
