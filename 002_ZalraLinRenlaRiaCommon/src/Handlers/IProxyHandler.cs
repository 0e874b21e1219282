/*
 * Proxy configuration: host, port and whether a proxy is configured.
 */
namespace ZalraLin.RenlaRia.Common.Handlers
{
    public interface IProxyHandler
    {
        string GetHost();

        int GetPort();

        bool HasProxyConfig();
    }

}
