
/*
 * Plain holder pairing a numeric Id with a promotion name.
 */
namespace ZalraLin.RenlaRia.Common.Models
{
    public class ActivePromotion
    {
        public int Id { get; set; }

        public string Name { get; set; }
    }
}
