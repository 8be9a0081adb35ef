using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Zbus.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Simulating.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Queries;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts.Enumerations;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts.Exceptions;
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Tests.Application;

/// <summary>
/// The XENTRY licence information through the module's own registration, on a fake start-key library whose
/// answers come from one dictionary (an exception stored there is thrown).
/// </summary>
public class XentryLicenseTests
{
    internal static ILicense License(string key, int appId = 7) => InterfaceStub.Of<ILicense>((name, _) => name switch
    {
        "get_LicenseString" => key,
        "get_ApplicationId" => appId,
        "get_LicenseParameter" => new[] { true, false },
        "get_CreationDate" or "get_ExpirationDate" or "get_StartDate" => new DateTime(2024, 1, 1),
        "get_HardwareId" or "get_AuthorizationString" => "HW",
        _ => 0,
    });

    internal static Dictionary<string, object?> Host() => new()
    {
        ["GetInDiaAppId"] = 7, ["GetHardwareId"] = "HW-NEW", ["ReadLicense"] = License("KEY"),
        ["ReadLicenseWithoutCheck"] = License("KEY"), ["ReadLicenseString"] = "KEY",
    };

    /// <summary>
    /// Registers the module as the start does, with the start-key library, simulation and release information faked.
    /// </summary>
    internal static IServiceCollection Services(Dictionary<string, object?> host, List<string> calls, Func<bool?> updateAllowed)
    {
        var services = new ServiceCollection().AddLogging();
        services.AddCachingServices();
        services.AddXentryLicenseServices();
        services.AddMediatR(cfg => cfg.RegisterServicesFromAssembly(
            typeof(DiagnosisPlatform.Application.XentryLicense.DiagnosisPlatformApplicationMediatrEntryPoint).Assembly));
        services.AddSingleton(InterfaceStub.Of<ISimulationService>((_, _) => null));
        services.AddSingleton(InterfaceStub.Of<IReleaseUpdateAllowedProvider>((_, _) => updateAllowed()));
        services.AddSingleton(InterfaceStub.Of<IStartkeyService>((name, args) =>
        {
            calls.Add(name);
            return name == "RemoveFormat" ? args[0] : host.GetValueOrDefault(name) is Exception e ? throw e : host.GetValueOrDefault(name);
        }));
        return services;
    }

    private static Func<Task<XentryLicenseModel>> Query(Dictionary<string, object?> host, Func<bool?> updateAllowed)
    {
        var services = Services(host, [], updateAllowed);
        services.AddSingleton(InterfaceStub.Of<IZbusService>((_, _) => throw new InvalidOperationException("not asked")));
        var mediator = services.BuildServiceProvider().CreateScope().ServiceProvider.GetRequiredService<IMediator>();
        return () => mediator.Send(new GetXentryLicenseQuery());
    }

    [Fact]
    public async Task Start_key_status_follows_the_native_check_of_the_stored_key()
    {
        var host = Host();
        var query = Query(host, () => true);
        var expected = new Dictionary<StartkeyReturnCode, StartKeyStatus>
        {
            [StartkeyReturnCode.Ok] = StartKeyStatus.Ok,
            [StartkeyReturnCode.NotFound] = StartKeyStatus.NotExist,
            [StartkeyReturnCode.InvalidId] = StartKeyStatus.InvalidId,
            [StartkeyReturnCode.NoIdKnown] = StartKeyStatus.InvalidId,
            [StartkeyReturnCode.Expired] = StartKeyStatus.Expired,
            [StartkeyReturnCode.NotActive] = StartKeyStatus.InvalidDate,
            [StartkeyReturnCode.InvalidDate] = StartKeyStatus.InvalidDate,
            [StartkeyReturnCode.NoDate] = StartKeyStatus.InvalidDate,
            [StartkeyReturnCode.InvalidLicense] = StartKeyStatus.Unknown,
            [StartkeyReturnCode.NewerLicenseAlreadyAvailable] = StartKeyStatus.Unknown,
        };

        foreach (var (code, status) in expected)
        {
            host["CheckLicense"] = code;
            Assert.Equal((code, status), (code, (await query()).Status));
        }

        host["CheckLicense"] = StartkeyReturnCode.Ok;
        host["ReadLicenseWithoutCheck"] = new InvalidLicenseException("no key stored");
        Assert.Equal(StartKeyStatus.NotExist, (await query()).Status);
        host["ReadLicenseWithoutCheck"] = new InvalidHardwareException("other device");
        Assert.Equal(StartKeyStatus.Unknown, (await query()).Status);
        host["GetInDiaAppId"] = new LicenseAccessException("no library");
        var withoutLibrary = await query();
        Assert.Equal((StartKeyStatus.Unknown, null, null), (withoutLibrary.Status, withoutLibrary.Properties.AppId, withoutLibrary.Properties.Value));
    }

    [Fact]
    public async Task Freeze_date_is_the_start_date_of_the_key_when_updates_are_not_allowed()
    {
        var host = Host();
        host["CheckLicense"] = StartkeyReturnCode.Ok;
        host["GetLicenseStartDate"] = "20241231";
        bool? updateAllowed = false;
        var query = Query(host, () => updateAllowed);

        Assert.Equal(new DateTime(2024, 12, 31), (await query()).Properties.FreezeDate);
        host["GetLicenseStartDate"] = "20240305";
        Assert.Equal(new DateTime(2024, 3, 5), (await query()).Properties.FreezeDate);

        host["GetLicenseStartDate"] = "2024035";
        Assert.Null((await query()).Properties.FreezeDate);

        host["GetLicenseStartDate"] = "20240305";
        updateAllowed = null;
        Assert.Null((await query()).Properties.FreezeDate);
        updateAllowed = true;
        Assert.Null((await query()).Properties.FreezeDate);

        updateAllowed = false;
        host["ReadLicense"] = new InvalidLicenseException("key rejected by the native check");
        Assert.Null((await query()).Properties.FreezeDate);
    }
}
