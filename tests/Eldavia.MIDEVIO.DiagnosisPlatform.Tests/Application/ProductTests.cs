using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.FlashInformation;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.FlashInformation.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Product;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Product.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Simulating.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts.Exceptions;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Tests.Application;

/// <summary>
/// Product type, installation technology and basis setup from the installer's registry strings, and the flash
/// limits that follow from the installation technology.
/// </summary>
public class ProductTests
{
    private const string Framework = @"HKLM\Software\WOW6432Node\Mercedes-Benz\Installation Framework:";
    private const string Platform = @"HKLM\Software\WOW6432Node\IxraFen\Plattform:";

    private static ServiceProvider Build(ModuleTestFakes.Registry registry)
    {
        var services = new ServiceCollection().AddLogging();
        services.AddCachingServices();
        services.AddSingleton<IRegistryService>(registry);
        services.AddSingleton<ISimulationService, ModuleTestFakes.NoSimulation>();
        services.AddProductServices(new ConfigurationBuilder().Build());
        services.AddFlashInformationServices(o => new ConfigurationBuilder()
            .AddInMemoryCollection(new Dictionary<string, string?>
            {
                ["SdFlashLimitInMegaBytes"] = "100",
                ["XdFlashLimitInMegaBytes"] = "200",
            })
            .Build()
            .Bind(o));
        return services.BuildServiceProvider();
    }

    private static ModuleTestFakes.Registry Registry(string? product, object? technology, string? appType)
    {
        var registry = new ModuleTestFakes.Registry();
        if (product is not null) registry.Values[Framework + "Product"] = product;
        if (technology is not null) registry.Values[Framework + "InstallerTechnology"] = technology;
        if (appType is not null) registry.Values[Framework + "AppType"] = appType;
        registry.Values[Platform + "FlashLimitSD"] = 300;
        registry.Values[Platform + "FlashLimitXentry"] = 400;
        return registry;
    }

    [Fact]
    public void Product_IsReadFromTheInstallerRegistryStrings()
    {
        var cases = new (string? Product, object? Technology, string? AppType, ProductModel Expected)[]
        {
            ("XENTRY Diagnosis", "MSI", "XENTRY_BASIS",
                new() { Type = ProductType.XentryDiagnosis, InstallationTechnology = InstallationTechnology.MicrosoftInstaller, IsBasisSetup = true }),
            ("XENTRY Pass Thru", "CI", "XENTRY",
                new() { Type = ProductType.XentryPassThru, InstallationTechnology = InstallationTechnology.CustomInstaller, IsBasisSetup = false }),
            ("XENTRY Other", "EXE", null,
                new() { Type = ProductType.Unknown, InstallationTechnology = InstallationTechnology.Unknown, IsBasisSetup = null }),
            (null, new RegistryServiceException("denied"), null,
                new() { Type = ProductType.Unknown, InstallationTechnology = InstallationTechnology.Unknown, IsBasisSetup = null }),
        };

        foreach (var (product, technology, appType, expected) in cases)
        {
            using var provider = Build(Registry(product, technology, appType));
            Assert.Equal(expected, provider.GetRequiredService<IProductProvider>().Value);
        }
    }

    [Fact]
    public void Product_IsReadOnceForTheLifeOfTheProcess()
    {
        var registry = Registry("XENTRY Diagnosis", "MSI", "XENTRY_BASIS");
        using var provider = Build(registry);
        var first = provider.CreateScope().ServiceProvider.GetRequiredService<IProductProvider>().Value;

        registry.Values[Framework + "Product"] = "XENTRY Pass Thru";
        registry.Values[Framework + "InstallerTechnology"] = "CI";
        registry.Values[Framework + "AppType"] = "XENTRY";

        Assert.Equal(first, provider.CreateScope().ServiceProvider.GetRequiredService<IProductProvider>().Value);
    }

    [Fact]
    public void FlashLimits_ComeFromOptionsOrRegistryByInstallationTechnology()
    {
        var cases = new (string? Technology, int? Sd, int? Xd)[]
        {
            ("MSI", 100, 200),
            ("CI", 300, 400),
            (null, null, null),
        };

        foreach (var (technology, sd, xd) in cases)
        {
            using var provider = Build(Registry("XENTRY Diagnosis", technology, null));
            var flash = provider.GetRequiredService<IFlashInformationProvider>().Value;
            Assert.Equal((sd, xd), (flash.SdLimit, flash.XdLimit));
        }
    }
}
