using ZalraLin.RenlaRia.Shared.Common.Models.Interfaces;
using SQLite.Net.Attributes;

namespace ZalraLin.RenlaRia.Shared.Common.Models
{
    [Table("ActiveAddon")]
    public class ActiveAddon : ISqliteObj
    {
        [Column("Id"), PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        [Column("ChannelType")]
        public string ChannelType { get; set; }
    }
}
