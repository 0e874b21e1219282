/*
 * Presenter contract whose only operation, GetTimerChat, is awaitable.
 */
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Login.MVP
{
    public interface ILoginPreferencesPresenter
    {
        Task GetTimerChat();
    }
}
