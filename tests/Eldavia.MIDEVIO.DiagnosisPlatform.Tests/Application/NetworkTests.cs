using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Network;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Network.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Tests.Application;

/// <summary>
/// Airplane mode from the radio state in the registry.
/// </summary>
public class NetworkTests
{
    private const string RadioState = @"HKLM\SYSTEM\CurrentControlSet\Control\RadioManagement\SystemRadioState";

    [Fact]
    public void AirplaneMode_FollowsTheLiveRadioState()
    {
        var registry = new ModuleTestFakes.Registry();
        var services = new ServiceCollection().AddLogging();
        services.AddCachingServices();
        services.AddSingleton<IRegistryService>(registry);
        services.AddNetworkServices();
        using var provider = services.BuildServiceProvider();
        var airplaneMode = provider.GetRequiredService<IAirplaneModeProvider>();

        Assert.Null(airplaneMode.Value);
        foreach (var (state, expected) in new (int State, bool? Expected)[] { (0, false), (1, true), (2, null) })
        {
            registry.Defaults[RadioState] = state;
            Assert.Equal(expected, airplaneMode.Value);
        }
    }
}
