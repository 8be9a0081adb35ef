/*
 * Decides, for manually entered proxy settings, whether an address goes through the configured
 * proxy or connects directly. It builds a WebProxy from the settings and asks it whether the
 * address is bypassed. An empty ProxyModel is returned for a direct connection or an address that
 * cannot be parsed. Otherwise address, port and credentials are copied from the settings.
 */
using System.Net;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Proxy.Services.Resolver;

public class ProxyResolver : IProxyResolver
{
	private readonly ILogger<ProxyResolver> _logger;

	public ProxyResolver(ILogger<ProxyResolver> logger)
	{
		_logger = logger ?? NullLogger<ProxyResolver>.Instance;
	}

	/// <summary>
	/// Get proxy model for given url using current proxy configuration of settings model
	/// </summary>
	public ProxyModel ResolveProxyForAddress(ProxySettingsModel proxySettings, string address)
	{
		// Only absolute addresses are accepted, so a relative value such as "/api/data" is treated
		// as needing no proxy.
		if (!Uri.TryCreate(address, UriKind.Absolute, out var uri))
		{
			_logger.LogWarning("Unable to convert address '{Address}' to an absolute uri.", address);
			return new ProxyModel();
		}

		var credentials = new NetworkCredential
		{
			UserName = proxySettings.Username,
			Password = proxySettings.Password,
		};

		// Missing settings become "do not bypass local addresses" and an empty bypass list.
		var bypassLocal = proxySettings.BypassLocal ?? false;
		var bypassList = proxySettings.BypassList?.ToArray() ?? [];
		// WebProxy reads bypass entries as regular expressions, where a leading '*' has nothing to
		// repeat; this turns "*.corp" into ".*.corp".
		bypassList = ReplaceEntriesStartingWithAsterisk(bypassList);
		
		var webProxy = new WebProxy(proxySettings.Address, bypassLocal, bypassList, credentials);

		// Bypass covers both the rewritten list and, when BypassLocal is true, local addresses.
		if (webProxy.IsBypassed(uri))
		{
			_logger.LogDebug("Bypass proxy for local address '{Uri}'.", uri.AbsoluteUri);
			return new ProxyModel();
		}

		_logger.LogDebug("Use proxy for address '{Uri}'.", uri.AbsoluteUri);
		return new ProxyModel
		{
			Address = proxySettings.Address,
			Password = proxySettings.Password,
			Port = proxySettings.Port,
			Username = proxySettings.Username,
		};
	}

	/// <summary>
	/// Replaces the leading '*' of any entries in <paramref name="inputArray"/> that start with '*' with '.*'
	/// </summary>
	private static string[] ReplaceEntriesStartingWithAsterisk(string[] inputArray)
	{
		// Entries without a leading '*' are kept as they are; only the first character is
		// replaced, so "**x" becomes ".**x".
		return
		[
			.. inputArray.Select(x => x.StartsWith('*') ? $".*{x.AsSpan(1)}" : x),
		];
	}
}
