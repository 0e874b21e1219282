/*
 * Exposes the base address of the environment as a read-only string.
 */
namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Handlers
{
	public interface IRenlaRiaAddressHelper
	{
		string EnviromentAddress { get; }
	}
}
