namespace ZalraLin.RenlaRia.Common.Utils.eSim.ESimInfo
{
    /// <summary>
    /// The activation parameters of an eSIM profile.
    /// </summary>
    public class EsimInfo
    {
        public string Protocol { get; set; }
        public string Server { get; set; }
        public string ActivationCode { get; set; }
    }
}
