/*
 * Implements the insert-user model without calling any service. Each method waits one second, then
 * deserializes one fixed JSON string as a base response envelope and returns its data part. The
 * request argument is ignored. The same string feeds both methods, so each response type is filled
 * only from the fields that payload has in common with it, and the rest keep their default values.
 */
using System;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.BaseInterfaces;
using ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.MVP;
using ZalraLin.RenlaRia.Common.Proxies.Dtos;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.RetrieveCredentials.RetrieveCredentialsSendUsername;
using RetrieveCredentialsVerifyNumber = ZalraLin.RenlaRia.Common.Proxies.Dtos.RetrieveCredentials.RetrieveCredentialsVerifyNumber;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.RetrieveCredentials
{
    public class DummyRetrieveCredentialsInsertUserModel : IRetrieveCredentialsInsertUserModel
    {


        /// <summary>
        /// The keys and values use single quotes, which Json.NET's reader accepts. Only the nested
        /// data object reaches callers, through the envelope's Data property.
        /// </summary>
        private string customResponse = "{'env': 'locale','esb': 'simulatore','returnCode': 'OK','returnMessage': 'Ti è stato inviato un codice di verifica tramite SMS','returnErrorCode': 0,'cacheTime': 0,'dtTime': 'Wed Aug 01 08:08:22 GMT 2018','data': {'className': 'RecuperaCredenzialiResponseData'}}";

        public async Task<Response> SendUsernameRetrieveCredentials(Request request)
        {
            try
            {
                await Task.Delay(1000);
                return JsonConvert.DeserializeObject<BaseRenlaRiaResponse<Response>>(customResponse).Data;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public async Task<RetrieveCredentialsVerifyNumber.Response> RetrieveCredentialVerifyNumber(RetrieveCredentialsVerifyNumber.Request request)
        {
            try
            {
                await Task.Delay(1000);
                // This parses the same literal as the previous method but into the verify-number
                // response type.
                return JsonConvert.DeserializeObject<BaseRenlaRiaResponse<RetrieveCredentialsVerifyNumber.Response>>(customResponse).Data;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
