/*
 * Keeps stored user preferences mirrored into the preferences handler. Each overridden Add and
 * Save first runs the base logic and then writes every preference as a typed value under its Key,
 * so the base store changes even when the typed write fails.
 */
using ZalraLin.RenlaRia.Common.Models;
using System;
using System.Collections.Generic;

namespace ZalraLin.RenlaRia.Common.BusinessLogic
{
    class UserPreferenceLogic : BaseLogic<UserPreference>
    {
        private static readonly Lazy<UserPreferenceLogic> instance = new Lazy<UserPreferenceLogic>(() => { return new UserPreferenceLogic(); });
        public static UserPreferenceLogic Instance { get { return instance.Value; } }

        private UserPreferenceLogic() : base() { }


        public override void Add(UserPreference entity)
        {
            base.Add(entity);
            this.SyncPrimitivePreference(entity);
        }

        public override void Add(IEnumerable<UserPreference> entities)
        {
            // All entities go to the base store before any of them is mirrored.
            base.Add(entities);
            this.SyncPrimitivePreferences(entities);
        }

        public override void Save(UserPreference entity)
        {
            base.Save(entity);
            this.SyncPrimitivePreference(entity);
        }
        
        private void SyncPrimitivePreferences(IEnumerable<UserPreference> entities)
        {
            foreach (var pref in entities)
            {
                this.SyncPrimitivePreference(pref);
            }
        }

        private void SyncPrimitivePreference(UserPreference pref)
        {
            // For "boolean", "1" becomes true and any other value false. For "integer", int.Parse
            // throws on a value such as "abc" after the entity has already been stored. Any other
            // type is stored as the raw string.
            switch(pref.Type)
            {
                case "boolean":
                    this.PreferencesHandler.Set(pref.Key, pref.Value == "1");
                    break;
                case "integer":
                    this.PreferencesHandler.Set(pref.Key, int.Parse(pref.Value));
                    break;
                default:
                    this.PreferencesHandler.Set(pref.Key, pref.Value);
                    break;
            }
        }
    }
}
