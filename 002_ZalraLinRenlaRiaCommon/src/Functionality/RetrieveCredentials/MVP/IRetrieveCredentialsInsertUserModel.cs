/*
 * Model contract for the first credential-retrieval step. It sends a username and verifies a phone
 * number, each as an asynchronous call with request and response DTOs from the RetrieveCredentials
 * proxies.
 */
using SendUsernameDtos = ZalraLin.RenlaRia.Common.Proxies.Dtos.RetrieveCredentials.RetrieveCredentialsSendUsername;
using VerifyNumberDtos = ZalraLin.RenlaRia.Common.Proxies.Dtos.RetrieveCredentials.RetrieveCredentialsVerifyNumber;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.MVP
{
    public interface IRetrieveCredentialsInsertUserModel
    {
        Task<SendUsernameDtos.Response> SendUsernameRetrieveCredentials(SendUsernameDtos.Request request);

        Task<VerifyNumberDtos.Response> RetrieveCredentialVerifyNumber(VerifyNumberDtos.Request request);
    }
}
