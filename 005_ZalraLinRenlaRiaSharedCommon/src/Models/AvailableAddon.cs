
/*
 * Same shape as ActiveAddon: a numeric Id and a channel type.
 */
namespace ZalraLin.RenlaRia.Common.Models
{
    public class AvailableAddon
    {
        public int Id { get; set; }

        public string ChannelType { get; set; }
    }
}
