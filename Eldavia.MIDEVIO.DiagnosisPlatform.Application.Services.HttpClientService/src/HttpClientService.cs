using System.Net;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Proxy.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.HttpClientService.Contracts;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.HttpClientService;

/// <inheritdoc/>
public class HttpClientService : IHttpClientService
{
    private readonly ILogger<HttpClientService> _logger;
    private readonly IProxyProvider _proxyProvider;

    /// <summary>
    /// Initializes a new instance of the <see cref="HttpClientService"/> class.
    /// </summary>
    /// <param name="proxyProvider">The <see cref="IProxyProvider"/> resolving the proxy for an address.</param>
    /// <param name="logger">The <see cref="ILogger"/>.</param>
    public HttpClientService(IProxyProvider proxyProvider, ILogger<HttpClientService> logger)
    {
        _proxyProvider = proxyProvider;
        _logger = logger ?? NullLogger<HttpClientService>.Instance;
    }

    /// <inheritdoc/>
    public HttpClient CreateHttpClientForAddress(string address)
    {
        var proxyModel = _proxyProvider.ResolveProxyForUrl(address);
        var handler = new HttpClientHandler();

        if (string.IsNullOrEmpty(proxyModel.Address))
        {
            _logger.LogTrace("No proxy for '{Address}'.", address);
            handler.UseProxy = false;
            return new HttpClient(handler);
        }

        var proxy = proxyModel.Port is null
            ? new WebProxy(proxyModel.Address)
            : new WebProxy(proxyModel.Address, proxyModel.Port.Value);

        if (!string.IsNullOrEmpty(proxyModel.Username))
        {
            proxy.Credentials = new NetworkCredential(proxyModel.Username, proxyModel.Password);
        }

        _logger.LogTrace("Use proxy '{Proxy}' for '{Address}'.", proxy.Address, address);
        handler.Proxy = proxy;
        handler.UseProxy = true;
        return new HttpClient(handler);
    }
}
