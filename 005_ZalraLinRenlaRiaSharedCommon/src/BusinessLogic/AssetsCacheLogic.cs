using ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces;
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Sqlite;
using ZalraLin.RenlaRia.Shared.Common.Models;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Exceptions;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;
using System;

namespace ZalraLin.RenlaRia.Shared.Common.BusinessLogic
{
    /// <summary>
    /// Implements a layer to support business logic in the proper use of <seealso cref="AssetsCache"/> entity.
    /// </summary>
    /// <seealso cref="BaseLogic{AssetsCache, IAssetsCacheRepository, IRenlaRiaServices}" />
    public class AssetsCacheLogic : BaseLogic<AssetsCache, IAssetsCacheRepository, IRenlaRiaServices>
    {
        #region Singleton
        private static readonly Lazy<AssetsCacheLogic> instance = new Lazy<AssetsCacheLogic>(() => { return new AssetsCacheLogic(); });
        public static AssetsCacheLogic Instance => instance.Value;
        #endregion
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AssetsCacheLogic" /> class.
        /// This constructor used by singleton instantiation or by derived class instances.
        /// </summary>
        private AssetsCacheLogic() : this(InterfacesResolver.Resolve<IRenlaRiaServices>(), new AssetsCacheRepository()) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="AssetsCacheLogic" /> class.
        /// This constructor is useful for derived classes.
        /// </summary>
        /// <param name="remoteService">The remote data service.</param>
        /// <param name="localService">The local service.</param>
        protected AssetsCacheLogic(IRenlaRiaServices remoteService, IAssetsCacheRepository localService)
            : base(remoteService, localService) { }

        #endregion

        #region Methods

        public AssetsCache GetByReference(string reference)
        {
            return LocalDataService.FindByReference(reference);
        }

        public bool RemoveByReference(string reference)
        {
            return LocalDataService.RemoveByReference(reference);
        }

        #endregion
    }
}
