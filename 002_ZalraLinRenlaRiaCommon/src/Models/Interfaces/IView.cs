/*
 * Small view and data contracts: automatic recharge selections, a SIM evolution view refresh, and
 * a label-value pair.
 */
namespace ZalraLin.RenlaRia.Common.Models.Interfaces
{
    public interface IAutomaticRechargeDelegate
    {
        // Ottengon la stringa dei risultati
        string GetSelectedAmount();
        /// <summary>
        /// The threshold and number are returned as strings, like the amount.
        /// </summary>
        string GetSelectedThreshold();
        string GetSelectedNumber();
    }

    public interface ISimEvolution
    {
        void UpdateView();
    }


    /// <summary>
    /// Label and Value are both readable and writable.
    /// </summary>
    public interface IUserInfoData
    {
        string Label { get; set; }

        string Value { get; set; }
    }
}
