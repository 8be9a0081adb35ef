using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.DeviceInformation.Providers.Cached;

/// <summary>
/// Provides the cached language.
/// </summary>
/// <param name="cachingService">Cache service backend for caching values.</param>
/// <param name="languageProvider">The language provider.</param>
public class CachedLanguageProvider(ICachingService cachingService, ILanguageProvider languageProvider)
    : ILanguageProvider
{
    /// <inheritdoc />
    public string? Value => cachingService.GetOrAdd(() => languageProvider.Value, CachingMode.Once, this);
}
