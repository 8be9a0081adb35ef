using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Microsoft.Extensions.DependencyInjection;
using Thinktecture;
using Thinktecture.Adapters;
using Xunit;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Tests.Application;

public class CachingServiceTests
{
    private sealed class Clock : DateTimeGlobals, IDateTimeGlobals
    {
        public DateTime Now { get; set; } = new(2026, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        DateTime IDateTimeGlobals.UtcNow => Now;
    }

    private sealed class CountingProvider : IProvider<int>
    {
        public int Value => ++Reads;

        public int Reads { get; private set; }
    }

    private static (ICachingService, Clock) Create()
    {
        var clock = new Clock();
        var services = new ServiceCollection().AddLogging();
        services.AddCachingServices();
        services.AddSingleton<IDateTimeGlobals>(clock);
        return (services.BuildServiceProvider().GetRequiredService<ICachingService>(), clock);
    }

    [Fact]
    public void Modes_read_always_once_or_after_expiry()
    {
        var (cache, clock) = Create();
        var provider = new CountingProvider();

        Assert.Equal(1, cache.GetOrAdd(() => provider.Value, default, provider));
        Assert.Equal(2, cache.GetOrAdd(() => provider.Value, CachingMode.Never, provider));

        var once = new CountingProvider();
        cache.GetOrAdd(() => once.Value, CachingMode.Once, once);
        clock.Now = clock.Now.AddYears(1);
        Assert.Equal(1, cache.GetOrAdd(() => once.Value, CachingMode.Once, once));

        var (timed, timedClock) = Create();
        var expiring = new CountingProvider();
        timed.GetOrAdd(() => expiring.Value, CachingMode.ExpireTime, expiring, 60);
        timedClock.Now = timedClock.Now.AddSeconds(60);
        Assert.Equal(1, timed.GetOrAdd(() => expiring.Value, CachingMode.ExpireTime, expiring, 60));
        timedClock.Now = timedClock.Now.AddSeconds(1);
        Assert.Equal(2, timed.GetOrAdd(() => expiring.Value, CachingMode.ExpireTime, expiring, 60));
        Assert.Equal(2, timed.GetOrAdd(() => expiring.Value, CachingMode.ExpireTime, expiring, 60));
    }

    [Fact]
    public void Unknown_mode_is_refused()
    {
        var (cache, _) = Create();
        var provider = new CountingProvider();

        Assert.Throws<NotSupportedException>(() => cache.GetOrAdd(() => provider.Value, (CachingMode)99, provider));
    }
}
