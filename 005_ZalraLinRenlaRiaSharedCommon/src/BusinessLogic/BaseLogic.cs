/*
 * Generic base for business logic that pairs a remote proxy with a local repository, both supplied
 * through the derived class's constructor. The synchronous and async CRUD methods all forward
 * straight to the repository. Helpers read and write preferences through handlers resolved from
 * InterfacesResolver. The default phone number is stored under a key built from a fixed prefix
 * plus the stored CF value, so DefaultNumber and SetDefaultNumber must build that key the same way
 * to see each other's value.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using ZalraLin.RenlaRia.Shared.Common.Constants;
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces;

using ZalraLin.RenlaRia.Shared.Common.Models;

using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Handlers;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;
using ZalraLin.RenlaRia.Shared.Common.Models.Interfaces;

namespace ZalraLin.RenlaRia.Shared.Common.BusinessLogic
{
	/// <summary>
	/// The business logic layer to deal with synchronization of locally cached data
	/// with their remote originals.
	/// </summary>
	/// <typeparam name="TObj">Model class type.</typeparam>
	/// <typeparam name="TRep">Repository type associated to the model class.</typeparam>
	/// <typeparam name="TProxy">Proxy type associated to the model class.</typeparam>
	public abstract class BaseLogic<TObj, TRep, TProxy> where TObj : ISqliteObj, new() where TRep : IBaseRepository<TObj>
	{
		protected TProxy RemoteDataService;
		protected TRep LocalDataService;

		/// <summary>
		/// Each of these properties resolves its handler again on every get, so the instance holds
		/// no handler reference.
		/// </summary>
		protected IAlertHandler AlertHandler { get { return InterfacesResolver.Resolve<IAlertHandler>(); } }
		protected IDeviceHandler DeviceHandler { get { return InterfacesResolver.Resolve<IDeviceHandler>(); } }
		protected IPreferencesHandler PreferencesHandler { get { return InterfacesResolver.Resolve<IPreferencesHandler>(); } }
		protected IAnalyticsHandler AnalyticsHandler { get { return InterfacesResolver.Resolve<IAnalyticsHandler>(); } }

		protected string DefaultNumber
		{
			get
			{
				// The key is the prefix followed by the stored CF value. With CF "ABC" it reads
				// "default_numberABC", so each CF keeps its own default number.
				return PreferencesHandler.GetString(Strings.PREF_KEY_DEFAULT_NUMBER + PreferencesHandler.GetString(Strings.PREF_KEY_CF));
			}
		}

		public void SetDefaultNumberInList(UserSim[] userSims)
		{
			foreach (UserSim userSim in userSims)
			{
				// DefaultNumber is evaluated again for every SIM, so each pass repeats both
				// preference lookups. A null array throws here.
				userSim.IsDefault = DefaultNumber == userSim.PhoneNumber;
			}
		}

		protected BaseLogic(TProxy remoteService, TRep localService)
		{
			RemoteDataService = remoteService;
			LocalDataService = localService;
		}

		public virtual IEnumerable<TObj> Get()
		{
			return LocalDataService.Find();
		}

		public virtual TObj GetFirst()
		{
			return LocalDataService.FindFirst();
		}

		public virtual bool Add(TObj entity)
		{
			return LocalDataService.Insert(entity);
		}

		public virtual bool Add(IEnumerable<TObj> entities)
		{
			return LocalDataService.InsertAll(entities);
		}

		public virtual bool Save(TObj entity)
		{
			return LocalDataService.Update(entity);
		}

		public virtual bool RemoveAll()
		{
			return LocalDataService.DeleteAll();
		}

		public virtual async Task<IEnumerable<TObj>> GetAsync()
		{
			return await LocalDataService.FindAsync();
		}

		public virtual async Task<bool> AddAsync(TObj entity)
		{
			return await LocalDataService.InsertAsync(entity);
		}

		public virtual async Task<bool> AddAsync(IEnumerable<TObj> entities)
		{
			return await LocalDataService.InsertAllAsync(entities);
		}

		public virtual async Task<bool> SaveAsync(TObj entity)
		{
			return await LocalDataService.UpdateAsync(entity);
		}

		public virtual async Task<bool> RemoveAsync(TObj entity)
		{
			return await LocalDataService.DeleteAsync(entity);
		}

		public virtual async Task<bool> RemoveAllAsync()
		{
			return await LocalDataService.DeleteAllAsync();
		}

		protected void SetDefaultNumber(string phoneNumber)
		{
			// This must build the key exactly as DefaultNumber does, or the value written here is
			// never read back.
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
			// Any exception from the action is dropped, so an analytics failure never interrupts
			// the caller.
			try
			{
				action();
			}
			catch(Exception) { }
		}
	}
}
