using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching.Contracts;

/// <summary>
/// Caches the values of providers.
/// </summary>
public interface ICachingService
{
    /// <summary>
    /// Returns the cached value of the provider, or reads it with the given function and caches it.
    /// </summary>
    /// <param name="getObjectFunction">Reads the value.</param>
    /// <param name="cachingMode">How long the value is kept.</param>
    /// <param name="provider">The provider the value belongs to.</param>
    /// <param name="expireTime">The seconds a value is kept in <see cref="CachingMode.ExpireTime"/>.</param>
    T GetOrAdd<T>(Func<T> getObjectFunction, CachingMode cachingMode, IProvider<T> provider, long expireTime = default);
}
