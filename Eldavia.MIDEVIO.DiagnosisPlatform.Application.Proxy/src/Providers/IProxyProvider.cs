/*
 * Contract for resolving the proxy for a URL; an empty model means no proxy.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Proxy.Providers;

public interface IProxyProvider
{
	ProxyModel ResolveProxyForUrl(string url);
}
