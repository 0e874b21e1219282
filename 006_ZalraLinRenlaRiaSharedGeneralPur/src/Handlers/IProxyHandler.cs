/*
 * Supplies the proxy host and port, and whether a proxy is configured.
 */
using System;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Handlers
{
	public interface IProxyHandler
	{
		String GetHost();
		Int32 GetPort();
		Boolean HasProxyConfig();
	}
}
