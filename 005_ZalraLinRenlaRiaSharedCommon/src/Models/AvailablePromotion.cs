
/*
 * Same shape as ActivePromotion: a numeric Id and a name.
 */
namespace ZalraLin.RenlaRia.Common.Models
{
    public class AvailablePromotion
    {
        public int Id { get; set; }

        public string Name { get; set; }
    }
}
