/*
 * Model contract for setting a password at registration. It inherits password checking and
 * password change from IRetrieveCredentialsNewPasswordModel and adds SetupNewPassword, which uses
 * the statically imported RegistrationDoRegistration Request and Response types.
 */
using ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.NewPassword.MVP;
using ZalraLin.RenlaRia.Common.Proxies;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration.RegistrationDoRegistration;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.Functionality.Registration.SetPassword.MVP
{
    public interface IRegistrationSetPasswordModel : IRetrieveCredentialsNewPasswordModel
    {
        Task<Response> SetupNewPassword(Request request);
    }
}
