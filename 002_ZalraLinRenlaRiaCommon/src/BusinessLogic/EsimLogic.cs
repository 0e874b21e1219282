using System;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.eSim;
using ZalraLin.RenlaRia.Common.Utils.eSim.ESimInfo;

namespace ZalraLin.RenlaRia.Common.BusinessLogic
{
    public class EsimLogic : BaseLogic
    {
        private static readonly Lazy<EsimLogic> instance = new Lazy<EsimLogic>(() => new EsimLogic());
        public static EsimLogic Instance => instance.Value;

        private EsimLogic() { }

        /// <summary>
        /// Reads the activation parameters of the eSIM named by the short link.
        /// A link that the backend can't solve (404), or any other failure of the call, is an ESimServiceException.
        /// </summary>
        public async Task<EsimInfo> ParameterEsim(string shortLink)
        {
            ESimDto.Response response;
            try
            {
                response = await RemoteDataService.GetEsimParam(ESimDto.Request.Create(shortLink));
            }
            catch (RenlaRiaServicesException<ESimDto.Response> e) when (e.StatusCode == 404)
            {
                throw new ESimServiceException(ESimErrorsEnum.BE_ShortLinkNotSolved);
            }
            catch (Exception)
            {
                throw new ESimServiceException(ESimErrorsEnum.BE_GenericError);
            }
            if (response == null)
                return null;

            return new EsimInfo
            {
                Protocol = response.Protocol,
                Server = response.Server,
                ActivationCode = response.ActivationCode
            };
        }
    }
}
