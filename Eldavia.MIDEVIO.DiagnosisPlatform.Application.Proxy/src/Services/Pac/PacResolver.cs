/*
 * Resolves a proxy through a PAC script. Both the destination and the script location are
 * normalised to absolute URIs and passed to IProxyPacResolver. The first entry of the returned
 * proxy string is then parsed into address and port. A Win32Exception from the native lookup is
 * logged, and an empty ProxyModel is returned instead.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using System.ComponentModel;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Proxy.Services.Pac;

public interface IPacResolver
{
	ProxyModel GetProxyForUrlFromPac(string destinationUrl, string pacFile);
}

public class PacResolver : IPacResolver
{
	private readonly ILogger<PacResolver> _logger;
	private readonly IProxyPacResolver _proxyPacResolver;

	public PacResolver(IProxyPacResolver proxyPacResolver, ILogger<PacResolver> logger)
	{
		_proxyPacResolver = proxyPacResolver;
		_logger = logger ?? NullLogger<PacResolver>.Instance;
	}

	public ProxyModel GetProxyForUrlFromPac(string destinationUrl, string pacFile)
	{
		var destinationUrlAbsoluteUri = GetAbsoluteUriFromUrl(destinationUrl);
		var pacFileAbsoluteUri = GetAbsoluteUriFromUrl(pacFile);

		try
		{
			// The '!' only silences the nullable warning; a null from a failed conversion is
			// passed on unchanged.
			var rawProxy = _proxyPacResolver.GetProxyForUrl(destinationUrlAbsoluteUri!, pacFileAbsoluteUri!);

			return GetProxyModelFromRawProxy(rawProxy);
		}
		catch (Win32Exception e)
		{
			_logger.LogError(exception: e, "Proxy Library failed reading Proxy.pac.");
			return new ProxyModel();
		}
	}

	private string? GetAbsoluteUriFromUrl(string url)
	{
		try
		{
			return new UriBuilder(url).Uri.AbsoluteUri;
		}
		catch (Exception ex) when (ex is UriFormatException or InvalidOperationException)
		{
			// Returns null instead of throwing, so a bad URL does not abort resolution here.
			_logger.LogWarning("Error getting absolute URI from {Url}", url);
			return null;
		}
	}

	private static readonly char _addressSeparator = ':';
	private static readonly char _proxySerparator = ';';

	private static ProxyModel GetProxyModelFromRawProxy(string? rawProxy)
	{
		var firstProxy = rawProxy?.Split(_proxySerparator)[0];
		var addressParts = firstProxy?.Split(_addressSeparator);

		// Without a colon or with a non-numeric port, for example "proxy.corp" or
		// "proxy.corp:abc", the port stays null. A null raw proxy leaves both address and port
		// null.
		int? port = addressParts != null && addressParts.Length >= 2 && int.TryParse(addressParts[1], out int parsedPort)
			? parsedPort
			: null;

		var address = addressParts?[0];
		return new ProxyModel
		{
			Address = address,
			Port = port
		};
	}
}
