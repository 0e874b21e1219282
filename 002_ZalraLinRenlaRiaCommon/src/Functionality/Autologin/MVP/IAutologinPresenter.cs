/*
 * Autologin presenter: adds a synchronous login check and an awaitable dashboard step to the login
 * presenter.
 */
using ZalraLin.RenlaRia.Common.BaseInterfaces;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.Functionality.Autologin.MVP
{
    public interface IAutologinPresenter : IBaseLoginPresenter
    {
        void CheckLogin();
        Task GoToDashboard();
    }
}
