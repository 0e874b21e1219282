/*
 * Shared base of the business logic singletons. Each service or handler property resolves its
 * interface again on every access through InterfacesResolver. The default SIM number is stored
 * under a preference key that ends with the value stored for PREF_KEY_CF, so each such value keeps
 * its own default number. BaseLogic<T> adds an in-memory list with add, remove and lookup
 * operations, plus Task wrappers that complete at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Utils;
using ZalraLin.RenlaRia.Shared.Common.Constants;

namespace ZalraLin.RenlaRia.Common.BusinessLogic
{
    /// <summary>
    /// Base of the business logic classes: remote service, handlers and user preferences.
    /// </summary>
    public abstract class BaseLogic
    {
        protected IRenlaRiaServices RemoteDataService { get { return InterfacesResolver.Resolve<IRenlaRiaServices>(); } }
        protected IAlertHandler AlertHandler { get { return InterfacesResolver.Resolve<IAlertHandler>(); } }
        protected IDeviceHandler DeviceHandler { get { return InterfacesResolver.Resolve<IDeviceHandler>(); } }
        protected IPreferencesHandler PreferencesHandler { get { return InterfacesResolver.Resolve<IPreferencesHandler>(); } }
        protected IAnalyticsHandler AnalyticsHandler { get { return InterfacesResolver.Resolve<IAnalyticsHandler>(); } }

        protected string DefaultNumber
        {
            get
            {
                // The key is PREF_KEY_DEFAULT_NUMBER followed by the stored PREF_KEY_CF value.
                // SetDefaultNumber builds the same key, and the two must stay in step or the saved
                // number will not be found.
                return PreferencesHandler.GetString(Strings.PREF_KEY_DEFAULT_NUMBER + PreferencesHandler.GetString(Strings.PREF_KEY_CF));
            }
        }

        public void SetDefaultNumberInList(UserSim[] userSims)
        {
            foreach (UserSim userSim in userSims)
            {
                // Every SIM is overwritten: true when its number equals the default, false
                // otherwise. DefaultNumber is read again from preferences on each pass, and a null
                // array throws.
                userSim.IsDefault = DefaultNumber == userSim.PhoneNumber;
            }
        }

        protected void SetDefaultNumber(string phoneNumber)
        {
            // Writes under the key derived from the current PREF_KEY_CF value, so the default
            // saved for a different value of that setting is left untouched.
            PreferencesHandler.Set(Strings.PREF_KEY_DEFAULT_NUMBER + PreferencesHandler.GetString(Strings.PREF_KEY_CF), phoneNumber);
        }

        protected void SetDefaultNickname(string nickName)
        {
            PreferencesHandler.Set(Strings.PREF_KEY_DEFAULT_NICKNAME, nickName);
        }

        protected void SetIsImpersonated(bool isImpersonated)
        {
            PreferencesHandler.Set(Strings.PREF_KEY_IS_IMPERSONATED, isImpersonated);
        }

        protected void LogAnalyticsEvent(Action action)
        {
            try
            {
                // Swallows every exception from the action, so an analytics failure never reaches
                // the caller.
                action();
            }
            catch (Exception) { }
        }
    }

    /// <summary>
    /// Base of the business logic classes that keep a list of <typeparamref name="T"/> in memory.
    /// </summary>
    public abstract class BaseLogic<T> : BaseLogic where T : class
    {
        /// <summary>
        /// Plain per-instance list with no locking. Get returns this list itself, not a copy.
        /// </summary>
        protected List<T> objList = new List<T>();

        public virtual IEnumerable<T> Get()
        {
            return objList;
        }

        public virtual T GetFirst()
        {
            return objList.FirstOrDefault();
        }

        public virtual void Add(T entity)
        {
            objList.Add(entity);
        }

        public virtual void Add(IEnumerable<T> entities)
        {
            objList.AddRange(entities);
        }

        public virtual void Save(T entity)
        {
            // Unlike Add, Save skips an entity that Contains already finds by Equals, so calling
            // it twice keeps one entry.
            if (!objList.Contains(entity))
                objList.Add(entity);
        }

        public virtual void Remove(T entity)
        {
            objList.Remove(entity);
        }

        public virtual void RemoveAll()
        {
            objList.Clear();
        }

        public virtual Task<IEnumerable<T>> GetAsync()
        {
            // Wraps the synchronous result in an already completed task; no work happens
            // asynchronously.
            return Task.FromResult(Get());
        }

        public virtual Task SaveAsync(T entity)
        {
            Save(entity);
            return Task.CompletedTask;
        }

        protected void CleanNullObj()
        {
            // Drops null entries that Add or AddRange may have put in the list.
            objList.RemoveAll(x => x == null);
        }
    }
}
