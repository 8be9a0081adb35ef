/*
 * Memoizes values from caller-supplied functions, letting each call choose to always recompute,
 * compute once, or recompute after a number of seconds. GetOrAdd picks the path by mode. The once
 * and expiry paths share one concurrent dictionary whose entries hold the UTC time stored and the
 * value, and both send first-time keys through TryAddCache.
 */
using System;
using System.Collections.Concurrent;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Thinktecture;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching
{
    public class CachingService
        : ICachingService
    {
        /// <summary>
        /// Keys are the provider's runtime type full name, so all calls with a provider of the same
        /// type share one entry, whatever T or function they pass, across both modes.
        /// </summary>
        private readonly ConcurrentDictionary<string, (DateTime, object)> _timeBasedCache = new();
        private readonly IDateTimeGlobals _dateTimeGlobals;
        private readonly ILogger<CachingService> _logger;

        public CachingService(IDateTimeGlobals dateTimeGlobals, ILogger<CachingService> logger)
        {
            _dateTimeGlobals = dateTimeGlobals;
            _logger = logger ?? NullLogger<CachingService>.Instance;
        }

        public T GetOrAdd<T>(Func<T> getObjectFunction, CachingMode cachingMode, IProvider<T> provider, long expireTime = default) =>
            cachingMode switch
            {
                CachingMode.Never => HandleCachingModeNever(getObjectFunction),
                CachingMode.Once => HandleCachingModeOnce(provider.GetType().FullName!, getObjectFunction),
                CachingMode.ExpireTime => HandleCachingModeExpireTime(provider.GetType().FullName!, getObjectFunction, expireTime),
                _ => throw new NotSupportedException($"Unkown {nameof(CachingMode)} '{cachingMode}'"),
            };

        private static T HandleCachingModeNever<T>(Func<T> getObjectFunction) => getObjectFunction();

        private T HandleCachingModeExpireTime<T>(string keyName, Func<T> getObjectFunction, long expireTime)
        {
            if (_timeBasedCache.ContainsKey(keyName))
            {
                _timeBasedCache.TryGetValue(keyName, out var cachedItem);
                // Fresh through stored time plus expireTime seconds inclusive: stored at 10:00:00
                // with expireTime 30, a read at 10:00:30 hits and one at 10:00:31 recomputes; with
                // the default 0 only the same instant hits.
                if (cachedItem.Item1.AddSeconds(expireTime) >= _dateTimeGlobals.UtcNow)
                {
                    var cachedObject = (T)cachedItem.Item2;
                    _logger.LogTrace("Cache returning {CachedObject} for {CacheKeyName}", cachedObject, keyName);
                    return cachedObject;
                }

                var objectToCache = getObjectFunction();
                // Replaces the entry only if it still equals the one read above; if another thread
                // got there first nothing is stored, yet this caller still receives its fresh
                // value.
                if (_timeBasedCache.TryUpdate(keyName, new(_dateTimeGlobals.UtcNow, objectToCache), cachedItem))
                {
                    _logger.LogTrace("Value {ObjectToCache} for {CacheKeyName} cached", objectToCache, keyName);
                }

                return objectToCache;
            }

            return TryAddCache(keyName, getObjectFunction);
        }

        private T HandleCachingModeOnce<T>(string keyName, Func<T> getObjectFunction)
        {
            if (_timeBasedCache.ContainsKey(keyName))
            {
                _timeBasedCache.TryGetValue(keyName, out var cachedItem);
                // A stored null yields default(T) instead of a cast; this path never refreshes an
                // entry.
                var cachedObject = cachedItem.Item2 is not null ? (T)cachedItem.Item2 : default!;
                _logger.LogTrace("Cache returning {CachedObject} for {CacheKeyName}", cachedObject, keyName);
                return cachedObject;
            }

            return TryAddCache(keyName, getObjectFunction);
        }

        private T TryAddCache<T>(string keyName, Func<T> getObjectFunction)
        {
            var objectToCache = getObjectFunction();
            // The timestamp is taken after the function returns; if threads race, each runs the
            // function and gets its own result, but only the first added is kept.
            if (_timeBasedCache.TryAdd(keyName, new(_dateTimeGlobals.UtcNow, objectToCache)))
            {
                _logger.LogTrace("Value {ObjectToCache} for {CacheKeyName} cached", objectToCache, keyName);
            }

            return objectToCache;
        }
    }
}
