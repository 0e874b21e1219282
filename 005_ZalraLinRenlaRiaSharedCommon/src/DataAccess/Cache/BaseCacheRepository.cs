/*
 * Empty abstract base whose protected constructor allows only derived instances.
 */
namespace ZalraLin.RenlaRia.Shared.Common.DataAccess.Cache
{
	internal abstract class BaseCacheRepository
	{
		protected BaseCacheRepository() {}
	}
}
