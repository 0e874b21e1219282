/*
 * Extends the credential-retrieval new-password model with SetupNewPassword, which uses the
 * RegistrationDoRegistration Request and Response, so implementers must satisfy both contracts.
 */
using ZalraLin.RenlaRia.Shared.Common.Functionality.RetrieveCredentials.NewPassword.MVP;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationDoRegistration;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.SetPassword.MVP
{
    public interface IRegistrationSetPasswordModel : IRetrieveCredentialsNewPasswordModel
    {
        Task<Response> SetupNewPassword(Request request);
    }
}
