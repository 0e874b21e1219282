/*
 * Chat icon view contract with one callback signalling time up.
 */
namespace ZalraLin.RenlaRia.Shared.Common.Models
{
    public interface IChatIconView
    {
        void TimeIsUp();
    }
}
