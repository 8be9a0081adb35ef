/*
 * Contract for choosing between the manually configured proxy and a direct connection for an
 * address.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Proxy.Services.Resolver;

public interface IProxyResolver
{
	ProxyModel ResolveProxyForAddress(ProxySettingsModel proxySettings, string address);
}
