/*
 * Internal banner link targets; SimEvolution is the only member.
 */
namespace ZalraLin.RenlaRia.Common.Enumerators
{
    public enum BannerInternalLinkEnum
    {
        SimEvolution
    }
}
