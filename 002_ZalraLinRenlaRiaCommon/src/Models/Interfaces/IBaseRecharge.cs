namespace ZalraLin.RenlaRia.Common.Models.Interfaces
{
    /// <summary>
    /// A recharge configuration (automatic or fast) of a SIM.
    /// </summary>
    public interface IBaseRecharge
    {
        string PhoneNumber { get; }
    }
}
