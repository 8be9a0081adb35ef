namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching.Contracts;

/// <summary>
/// How long a provider's value is kept in the cache.
/// </summary>
public enum CachingMode
{
    /// <summary>
    /// The value is read on every call.
    /// </summary>
    Never = 0,

    /// <summary>
    /// The value is read once and kept for the life of the process.
    /// </summary>
    Once,

    /// <summary>
    /// The value is kept for the given number of seconds.
    /// </summary>
    ExpireTime,
}
