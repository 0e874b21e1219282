/*
 * Loads street types from the remote service and keeps the last successfully loaded list in memory
 * for synchronous reads.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Configs;

namespace ZalraLin.RenlaRia.Common.BusinessLogic
{
    public class StreetTypeLogic : BaseLogic
    {
        IEnumerable<StreetType> listStreetType;

        public static StreetTypeLogic Instance { get => instance.Value; }
        private StreetTypeLogic() { }
        private static readonly Lazy<StreetTypeLogic> instance = new Lazy<StreetTypeLogic>(() => new StreetTypeLogic());

        /// <summary>
        /// Each call fetches again. On failure the error is reported and the previously loaded list
        /// is returned, which is null if no load ever succeeded.
        /// </summary>
        public async Task<IEnumerable<StreetType>> GetAsync()
        {
            try
            {
                GetStreetTypes.Response dtoResponseConfigs = await RemoteDataService.GetStreetTypes();
                listStreetType = StreetType.Create(dtoResponseConfigs.List);
            }
            catch (Exception ex)
            {
                ExceptionProvider.Instance.ProcessServerExpection(ex, null, false);
            }
            return listStreetType;
        }

        /// <summary>
        /// Returns the cached list without a network call; null until GetAsync has succeeded once.
        /// </summary>
        public IEnumerable<StreetType> Get()
        {
            return listStreetType;
        }
    }
}
