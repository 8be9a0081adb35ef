/*
 * Finds the SD flash limit according to how the product was installed. A custom installer reads it
 * from a registry value, the Microsoft installer reads it from the configured options, and any
 * other installation technology yields null. The chosen value is logged at debug level and
 * returned, null included.
 */
using System.Runtime.Versioning;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.FlashInformation.Options;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Product.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.FlashInformation.Providers;

public class SdLimitProvider : ISdLimitProvider
{
    /// <summary>
    /// This registry location goes unchanged to the registry service on every custom-installer
    /// read; nothing is cached in this class.
    /// </summary>
    private static readonly string _flashLimitRegistryValuePathString =
        @"HKLM\Software\WOW6432Node\IxraFen\Plattform:FlashLimitSD";

    private readonly ILogger<SdLimitProvider> _logger;

    private readonly IProductProvider _productProvider;
    private readonly FlashInformationProviderOptions _providerConfiguration;
    private readonly IRegistryService _registryService;

    public SdLimitProvider(IRegistryService registryService,
        IProductProvider productProvider,
        IOptions<FlashInformationProviderOptions> providerConfiguration,
        ILogger<SdLimitProvider> logger)
    {
        _registryService = registryService;
        _productProvider = productProvider;
        // The options value is taken once here, and GetSdLimitFromFile later returns its SD field.
        _providerConfiguration = providerConfiguration.Value;

        _logger = logger ?? NullLogger<SdLimitProvider>.Instance;
    }

    /// <summary>
    /// Marked Windows-only because the custom-installer branch reads the registry.
    /// </summary>
    [SupportedOSPlatform("windows")]
    public int? Value
    {
        get
        {
            // Example: with MicrosoftInstaller and SdFlashLimitInMegaBytes set to 512 this returns
            // 512; an unset option returns null, the same as an unrecognised installation
            // technology.
            int? sdFlashLimit = _productProvider.Value.InstallationTechnology switch
            {
                InstallationTechnology.CustomInstaller => GetSdLimitFromRegistry(),
                InstallationTechnology.MicrosoftInstaller => GetSdLimitFromFile(),
                _ => null
            };

            _logger.LogDebug("{Provider} return DAS (SD) flash limit {SdFlashLimitValue}",
                nameof(SdLimitProvider), sdFlashLimit);

            return sdFlashLimit;
        }
    }

    /// <summary>
    /// No file is opened here; the method returns the configured option, which is null when it was
    /// never set.
    /// </summary>
    private int? GetSdLimitFromFile()
    {
        return _providerConfiguration.SdFlashLimitInMegaBytes;
    }

    [SupportedOSPlatform("windows")]
    private int? GetSdLimitFromRegistry()
    {
        return _registryService.GetValueFromRegistryKey<int?>(_flashLimitRegistryValuePathString);
    }
}
