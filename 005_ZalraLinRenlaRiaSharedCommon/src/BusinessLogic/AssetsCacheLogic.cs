using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Utils;
using System;
using System.Linq;

namespace ZalraLin.RenlaRia.Common.BusinessLogic
{
    /// <summary>
    /// Implements a layer to support business logic in the proper use of <seealso cref="AssetsCache"/> entity.
    /// </summary>
    /// <seealso cref="BaseLogic{AssetsCache}" />
    public class AssetsCacheLogic : BaseLogic<AssetsCache>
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
        private AssetsCacheLogic() { }
        #endregion

        #region Methods

        public AssetsCache GetByReference(string reference)
        {
            // Returns the first entry whose FileReference matches, or null when none does. A null
            // reference matches only entries whose FileReference is null.
            return objList.FirstOrDefault(x => x.FileReference == reference);
        }

        public bool RemoveByReference(string reference)
        {
            // Removes every entry with that reference, so duplicates all go. Returns false when
            // nothing matched.
            return objList.RemoveAll(x => x.FileReference == reference) > 0;
        }

        #endregion
    }
}
