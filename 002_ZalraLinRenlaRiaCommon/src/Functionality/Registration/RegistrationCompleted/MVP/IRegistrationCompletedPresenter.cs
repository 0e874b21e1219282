/*
 * Login-type presenter whose continue action takes three token strings and whether the flow came
 * from a social icon.
 */
using ZalraLin.RenlaRia.Common.BaseInterfaces;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.Functionality.Registration.RegistrationCompleted.MVP
{
    public interface IRegistrationCompletedPresenter : IBaseLoginPresenter
    {
        Task ActionButtonContinue(string token,string tokenOtp,string tokenAutologin, bool isFromSocialLoginIcon);
    }
}
