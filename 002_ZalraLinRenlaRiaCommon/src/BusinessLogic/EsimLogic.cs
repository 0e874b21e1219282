using System;
using System.Threading.Tasks;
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
        /// </summary>
        public async Task<EsimInfo> ParameterEsim(string shortLink)
        {
            var response = await RemoteDataService.GetEsimParam(ESimDto.Request.Create(shortLink));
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
