using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Help.GetAppCarousel;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;

using ZalraLin.RenlaRia.Shared.Common.Models;
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces;
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Sqlite;

namespace ZalraLin.RenlaRia.Shared.Common.BusinessLogic
{
	/// <summary>
	/// Business logic layer for app carousel.
	/// </summary>
	public class AppCarouselItemLogic : BaseLogic<AppCarouselItem, IAppCarouselItemRepository, IRenlaRiaServices>
	{
		/// <summary>
		/// The instance of this class.
		/// </summary>
		private static readonly Lazy<AppCarouselItemLogic> instance = new Lazy<AppCarouselItemLogic>(() => new AppCarouselItemLogic());

		/// <summary>
		/// Gets the instance of the class.
		/// </summary>
		public static AppCarouselItemLogic Instance
		{
			get
			{
				return instance.Value;
			}
		}

		private AppCarouselItemLogic() : this(InterfacesResolver.Resolve<IRenlaRiaServices>(), (IAppCarouselItemRepository)new AppCarouselItemRepository()) { }

		protected AppCarouselItemLogic(IRenlaRiaServices remoteService, IAppCarouselItemRepository localService) : base(remoteService, localService) { }

		public async Task<List<AppCarouselItem>> GetCarouselItems()
		{
			try
			{
				Response response = await RemoteDataService.GetCarousel();
				await SyncLocalData(response);
			}
			catch (Exception) {}

			return await LocalDataService.FindAsync();
		}

		public async Task SyncLocalData(Response entities)
		{
			Task<bool> taskResult = RemoveAllAsync();

			List<AppCarouselItem> dbItems = new List<AppCarouselItem>();
			foreach (ResponseListElement item in entities.List)
			{
				dbItems.Add(AppCarouselItem.Create(item));
			}

			await taskResult;
			await AddAsync(dbItems);
		}
	}
}
