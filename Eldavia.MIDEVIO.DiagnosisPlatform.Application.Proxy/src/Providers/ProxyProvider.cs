/*
 * Chooses the proxy source for a URL from the current settings. A PAC script is used when it is
 * enabled and its URL is set. Otherwise the manual settings are used when enabled. Otherwise no
 * proxy applies. The work is handed to PacResolver or ProxyResolver, and the resulting ProxyModel
 * is logged. Settings are read from IProxySettingsProvider.Value on every call, so changes take
 * effect on the next lookup.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Proxy.Services.Pac;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Proxy.Services.Resolver;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Proxy.Providers;

public class ProxyProvider : IProxyProvider
{
	private readonly ILogger<ProxyProvider> _logger;
	private readonly IPacResolver _pacResolver;
	private readonly IProxyResolver _proxyResolver;
	private readonly IProxySettingsProvider _proxySettingsProvider;

	public ProxyProvider(IPacResolver pacResolver, IProxyResolver proxyResolver, IProxySettingsProvider proxySettingsProvider, ILogger<ProxyProvider> logger)
	{
		_pacResolver = pacResolver;
		_proxyResolver = proxyResolver;
		_proxySettingsProvider = proxySettingsProvider;
		_logger = logger ?? NullLogger<ProxyProvider>.Instance;
	}

	/// <summary>
	/// Resolves Proxy for Url using current settings, if the proxy settings or the pac file are enabled.
	/// </summary>
	public ProxyModel ResolveProxyForUrl(string url)
	{
		var proxyModel = GetProxyForUrl(url);

		_logger.LogTrace("{Provider} returns {Proxy}.", nameof(ProxyProvider), proxyModel);
		return proxyModel;
	}
	/// <summary>
	/// Evaluates if the pac config has to be used or the proxy settings, otherwise no proxy is returned.
	/// </summary>
	private ProxyModel GetProxyForUrl(string address)
	{
		// A null address returns at once without reading any settings.
		if (address is null)
		{
			return new ProxyModel();
		}

		// Stays empty, meaning no proxy, when neither branch below applies.
		var proxyModel = new ProxyModel();
		// Unset flags count as false. PAC takes priority even when manual settings are also
		// enabled, and an enabled PAC with no URL falls through to the manual settings.
		if (_proxySettingsProvider.Value.ConfigUrlEnabled.GetValueOrDefault()
			&& _proxySettingsProvider.Value.ConfigUrl is not null)
		{
			_logger.LogTrace("Get proxy by pac file...");
			proxyModel = _pacResolver.GetProxyForUrlFromPac(address, _proxySettingsProvider.Value.ConfigUrl);
		}
		else if (_proxySettingsProvider.Value.Enabled.GetValueOrDefault())
		{
			_logger.LogTrace("Get Proxy by manual settings...");
			proxyModel = _proxyResolver.ResolveProxyForAddress(_proxySettingsProvider.Value, address);
		}
		else
		{
			_logger.LogTrace("Proxy is disabled.");
		}

		_logger.LogDebug("Resolved proxy '{ProxyModel}'.", proxyModel);
		return proxyModel;
	}
}
