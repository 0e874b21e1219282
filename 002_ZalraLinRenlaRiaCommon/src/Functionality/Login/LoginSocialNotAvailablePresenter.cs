/*
 * Enables the return-to-login and go-to-registration buttons once the view reports ready.
 */
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.Functionality.Base;
using ZalraLin.RenlaRia.Common.Functionality.Login.MVP;

namespace ZalraLin.RenlaRia.Common.Functionality.Login
{
    public class LoginSocialNotAvailablePresenter : BasePresenter<ILoginSocialNotAvailableView>, ILoginSocialNotAvailablePresenter
    {
        public LoginSocialNotAvailablePresenter(ILoginSocialNotAvailableView view) : base(view)
        {

        }

        public override void OnFinish()
        {
        }

        public void OnViewReady()
        {
            // The Task is discarded. OnReady contains no await, so it completes synchronously
            // inside this call.
            _ = OnReady();
        }

        public override async Task OnReady()
        {
            cnl.EnableButtonReturnToLogin(true);
            cnl.EnableButtonGoToRegistration(true);
        }
    }
}
