/*
 * Login presenter extending autologin with awaitable handlers for tapping and long-pressing the
 * button.
 */
using ZalraLin.RenlaRia.Common.Functionality.Autologin.MVP;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.Functionality.Login.MVP
{
    public interface ILoginPresenter : IAutologinPresenter
    {
        Task OnLoginButtonClicked();
        Task OnButtonLongPressed();
    }
}
