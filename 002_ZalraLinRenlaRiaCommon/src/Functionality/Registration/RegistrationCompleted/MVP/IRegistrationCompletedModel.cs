/*
 * One awaitable autologin call taking the DoRegistrationAutologin Request and returning its
 * Response.
 */
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.Functionality.Registration.RegistrationCompleted.MVP
{
    public interface IRegistrationCompletedModel
    {
        Task<DoRegistrationAutologin.Response> DoAutologin(DoRegistrationAutologin.Request request);
    }
}
