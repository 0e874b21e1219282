/*
 * Model contract that extends IBaseModel with two credential retrieval calls. One sends the
 * username with the RetrieveCredentialsSendUsername DTOs; the other verifies a number with fully
 * qualified RetrieveCredentialsVerifyNumber types, which keeps them apart from the imported
 * Request and Response.
 */
using ZalraLin.RenlaRia.Shared.Common.BaseInterfaces;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.RetrieveCredentials.RetrieveCredentialsSendUsername;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.RetrieveCredentials.MVP
{
    public interface IRetrieveCredentialsInsertUserModel : IBaseModel
    {
        Task<Response> SendUsernameRetrieveCredentials(Request request);
        Task<ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.RetrieveCredentials.RetrieveCredentialsVerifyNumber.Response> RetrieveCredentialVerifyNumber(ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.RetrieveCredentials.RetrieveCredentialsVerifyNumber.Request request);
    }
}
