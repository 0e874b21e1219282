/*
 * Serves street types from the local store, refreshing it from the remote service on every read.
 * GetAsync replaces the local set with the remote list when the fetch works. If the fetch fails,
 * it reports the error and still returns whatever the local store holds. Get is a blocking wrapper
 * over the same path.
 */
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces;
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Sqlite;
using ZalraLin.RenlaRia.Shared.Common.Models;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Exceptions;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Configs;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Shared.Common.BusinessLogic
{
    public class StreetTypeLogic : BaseLogic<StreetType, IStreetTypeRepository, IRenlaRiaServices>
    {
        private static readonly Lazy<StreetTypeLogic> instance = new Lazy<StreetTypeLogic>(() => new StreetTypeLogic());

        public static StreetTypeLogic Instance { get { return instance.Value; } }


        private StreetTypeLogic()
            : this(InterfacesResolver.Resolve<IRenlaRiaServices>(),
                   new StreetTypeRepository())
        { }

        protected StreetTypeLogic(
            IRenlaRiaServices remoteService,
            IStreetTypeRepository localService) : base(remoteService, localService)
        { }

        public async override Task<IEnumerable<StreetType>> GetAsync()
        {
            try
            {
                // Any fetch or sync error is passed to ExceptionProvider with false and then
                // swallowed, so callers get the cached data instead of an exception.
                var response = await RemoteDataService.GetStreetTypes();
                SyncLocalData(response);
            }
            catch (Exception ex)
            {
                ExceptionProvider.Instance.ProcessServerExpection(ex, false);
            }

            return await base.GetAsync();
        }

        public override IEnumerable<StreetType> Get()
        {
            // Task.Run runs GetAsync on a thread-pool thread before blocking on Result.
            return Task.Run(() => GetAsync()).Result;
        }

        /// <summary>
        /// Clears and refills the store, so types missing from the response are removed locally.
        /// </summary>
        public void SyncLocalData(GetStreetTypes.Response dto)
        {
            var result = StreetType.Create(dto.List);
            RemoveAll();
            Add(result);
        }
    }
}
