using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.DeviceInformation.Providers.Cached;

/// <summary>
/// Provides the cached country.
/// </summary>
/// <param name="cachingService">Cache service backend for caching values.</param>
/// <param name="countryProvider">The country provider.</param>
public class CachedCountryProvider(ICachingService cachingService, ICountryProvider countryProvider)
    : ICountryProvider
{
    /// <inheritdoc />
    public string? Value => cachingService.GetOrAdd(() => countryProvider.Value, CachingMode.Once, this);
}
