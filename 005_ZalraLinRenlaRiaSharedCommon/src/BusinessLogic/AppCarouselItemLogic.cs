/*
 * Keeps a local copy of app carousel items in step with the remote service through one lazily
 * created shared instance. GetCarouselItems fetches the carousel, and SyncLocalData replaces the
 * stored items with the response's list. The caller gets objList back even when the fetch or the
 * sync fails.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using static ZalraLin.RenlaRia.Common.Proxies.Dtos.Help.GetAppCarousel;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Utils;

using ZalraLin.RenlaRia.Common.Models;

namespace ZalraLin.RenlaRia.Common.BusinessLogic
{
	/// <summary>
	/// Business logic layer for app carousel.
	/// </summary>
	public class AppCarouselItemLogic : BaseLogic<AppCarouselItem>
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

		private AppCarouselItemLogic() { }

		
		public async Task<List<AppCarouselItem>> GetCarouselItems()
		{
			try
			{
				Response response = await RemoteDataService.GetCarousel();
				await SyncLocalData(response);
			}
			catch (Exception) {}

			// Any exception above is swallowed, so a failed fetch or sync still reaches this line
			// and returns objList as it then stands.
			return objList;
		}

		public async Task SyncLocalData(Response entities)
		{
			RemoveAll();

			List<AppCarouselItem> dbItems = new List<AppCarouselItem>();
			foreach (ResponseListElement item in entities.List)
			{
				dbItems.Add(AppCarouselItem.Create(item));
			}

			Add(dbItems);
		}
	}
}
