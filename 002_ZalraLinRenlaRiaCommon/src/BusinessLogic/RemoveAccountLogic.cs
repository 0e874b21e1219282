/*
 * Wraps the two remote calls of account removal: fetching the popup content and posting the
 * confirmation token. Instance is a lazily created singleton, and the service is resolved on each
 * access.
 */
using System;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.RemoveAccount;
using ZalraLin.RenlaRia.Common.Utils;

namespace ZalraLin.RenlaRia.Common.BusinessLogic
{
    public class RemoveAccountLogic
    {
        public static RemoveAccountLogic Instance { get => instance.Value; }

        IRenlaRiaServices RemoteDataService { get => InterfacesResolver.Resolve<IRenlaRiaServices>(); }

        private static readonly Lazy<RemoveAccountLogic> instance = new Lazy<RemoveAccountLogic>(() => new RemoveAccountLogic());

        public async Task<RemoveAccountPopupDto.Response> CallRemoveAccountPopup()
        {
            // Errors propagate unchanged.
            return await RemoteDataService.GetRemoveAccountPopup();
        }

        /// <summary>
        /// Errors are reported first, then rethrown as a new Exception with the same message and
        /// the original as inner exception.
        /// </summary>
        public async Task<RemoveAccountConfirmationDto.Response> CallRemoveAccountConfirmation(string token) 
        {
            var request = RemoveAccountConfirmationDto.Request.Create(token);
            RemoveAccountConfirmationDto.Response resp = null;
            try
            {
                resp = await RemoteDataService.PostRemoveAccountConfirmation(request);
            }
            catch (Exception e)
            {
                ExceptionProvider.Instance.ProcessServerExpection(e);
                throw new Exception(e.Message, e);
            }
            return resp;
        }
    }
}
