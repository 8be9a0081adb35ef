/*
 * Reports that proxy configuration by URL is enabled, writing a debug log entry each time Value is
 * read.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Microsoft.Extensions.Logging;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings.Providers;

public class ConfigUrlEnabledProvider : IConfigUrlEnabledProvider
{
    private readonly ILogger<ConfigUrlProvider> _logger;

    public ConfigUrlEnabledProvider(ILogger<ConfigUrlProvider> logger)
    {
        _logger = logger;
    }
    public bool? Value
    {
        get
        {
            // Value is fixed at true and never null, despite the nullable return type.
            var result = true;
            _logger.LogDebug("{Provider} return proxy config url enabled '{ProxyConfigUrlEnabled}'.", nameof(ConfigUrlProvider), result);

            return result;
        }
    }
}
