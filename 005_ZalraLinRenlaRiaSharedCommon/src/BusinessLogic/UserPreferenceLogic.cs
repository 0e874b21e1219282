/*
 * Stores user preferences through the base logic and mirrors each one into PreferencesHandler as a
 * typed value. Every Add, AddAsync, Save and SaveAsync override calls the base method first and
 * then copies the affected preferences, so the base store is written before the mirrored values
 * change. The base result is returned unchanged, and the copy happens whether that result is true
 * or false.
 */
using System;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Shared.Common.BusinessLogic;
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces;
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Sqlite;
using ZalraLin.RenlaRia.Shared.Common.Models;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;
using System.Collections.Generic;

namespace ZalraLin.RenlaRia.Shared.Common.BusinessLogic
{
    class UserPreferenceLogic : BaseLogic<UserPreference, IUserPreferenceRepository, IRenlaRiaServices>
    {
        #region Singleton

        private static readonly Lazy<UserPreferenceLogic> instance = new Lazy<UserPreferenceLogic>(() => { return new UserPreferenceLogic(); });

        public static UserPreferenceLogic Instance => instance.Value;

        private UserPreferenceLogic() : this(InterfacesResolver.Resolve<IRenlaRiaServices>(), new UserPreferenceRepository()) { }

        #endregion

        #region Constructors

        protected UserPreferenceLogic(IRenlaRiaServices remoteService, IUserPreferenceRepository localService)
            : base(remoteService, localService)
        {

        }

        #endregion

        #region Override methods
        public override bool Add(UserPreference entity)
        {
            var res = base.Add(entity);

            SyncPrimitivePreference(entity);

            return res;
        }

        public override bool Add(IEnumerable<UserPreference> entities)
        {
            var res = base.Add(entities);

            SyncPrimitivePreferences(entities);

            return res;
        }

        public async override Task<bool> AddAsync(UserPreference entity)
        {
            var res = await base.AddAsync(entity);

            SyncPrimitivePreference(entity);

            return res;
        }

        public async override Task<bool> AddAsync(IEnumerable<UserPreference> entities)
        {
            var res = await base.AddAsync(entities);

            SyncPrimitivePreferences(entities);

            return res;
        }

        public override bool Save(UserPreference entity)
        {
            var res = base.Save(entity);

            SyncPrimitivePreference(entity);

            return res;
        }

        public async override Task<bool> SaveAsync(UserPreference entity)
        {
            var res = await base.SaveAsync(entity);

            SyncPrimitivePreference(entity);

            return res;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Mirrors preferences one at a time in sequence order, so if one fails to parse, the
        /// preferences after it are not mirrored.
        /// </summary>
        private void SyncPrimitivePreferences(IEnumerable<UserPreference> entities)
        {
            foreach (var pref in entities)
            {
                SyncPrimitivePreference(pref);
            }
        }

        /// <summary>
        /// Converts by the preference's Type string. For "boolean", "1" maps to true and any other
        /// value, including null, maps to false. For "integer", the value is parsed, so "42"
        /// becomes 42. Any other type is stored as the raw string.
        /// </summary>
        private void SyncPrimitivePreference(UserPreference pref)
        {
            switch (pref.Type)
            {
                case "boolean":
                    PreferencesHandler.Set(pref.Key, (pref.Value == "1" ? true : false));
                    break;
                case "integer":
                    // Int32.Parse throws on null, non-numeric or out-of-range text such as "abc".
                    // The base call has already run, so the preference is stored but not mirrored,
                    // and the exception reaches the caller.
                    PreferencesHandler.Set(pref.Key, Int32.Parse(pref.Value));
                    break;
                default:
                    PreferencesHandler.Set(pref.Key, pref.Value);
                    break;
            }
        }

        #endregion
    }
}
