
/*
 * Plain holder pairing a numeric Id with a channel type string.
 */
namespace ZalraLin.RenlaRia.Common.Models
{
    public class ActiveAddon
    {
        public int Id { get; set; }

        public string ChannelType { get; set; }
    }
}
