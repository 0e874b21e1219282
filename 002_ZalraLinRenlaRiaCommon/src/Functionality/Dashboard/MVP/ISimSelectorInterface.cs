/*
 * One awaitable call registering a push token for a preferred number.
 */
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.Functionality.Dashboard.MVP
{
    public interface ISimSelectorInterface
    {
        Task CallRegistrationPushNoticationToken(string preferredNumber, string token);
    }
}
