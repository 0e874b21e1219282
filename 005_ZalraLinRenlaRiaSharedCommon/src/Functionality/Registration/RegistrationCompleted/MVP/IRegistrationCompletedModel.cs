/*
 * Model contract that awaits an autologin Response for a Request from the DoRegistrationAutologin
 * DTOs.
 */
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.DoRegistrationAutologin;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.RegistrationCompleted.MVP
{
    public interface IRegistrationCompletedModel
    {
        Task<Response> DoAutologin(Request request);
    }
}
