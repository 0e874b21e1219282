/*
 * Exposes the environment address as a read-only property.
 */
namespace ZalraLin.RenlaRia.Common.Handlers
{
    public interface IRenlaRiaAddressHelper
    {
        string EnviromentAddress { get; }
    }
}
