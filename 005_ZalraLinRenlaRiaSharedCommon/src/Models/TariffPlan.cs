
/*
 * Plain holder carrying only a string Id for a tariff plan.
 */
namespace ZalraLin.RenlaRia.Shared.Common.Models
{
    public class TariffPlan
    {
        public string Id { get; set; }
    }
}
