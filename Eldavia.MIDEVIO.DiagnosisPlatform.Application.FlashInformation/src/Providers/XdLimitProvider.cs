/*
 * Finds the XD flash limit according to how the product was installed. A custom installer reads it
 * from a registry value, the Microsoft installer reads it from the configured options, and any
 * other installation technology yields null. The result is logged at debug level and returned,
 * null included.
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

public class XdLimitProvider : IXdLimitProvider
{
    /// <summary>
    /// This registry location goes unchanged to the registry service on every custom-installer
    /// read; nothing is cached in this class.
    /// </summary>
    private static readonly string _flashLimitRegistryValuePathString =
        @"HKLM\Software\WOW6432Node\IxraFen\Plattform:FlashLimitXentry";

    private readonly ILogger<XdLimitProvider> _logger;
    private readonly IProductProvider _productProvider;
    /// <summary>
    /// The options wrapper itself is kept here, unlike SdLimitProvider, so .Value is read on each
    /// call of GetXdLimitFromFile.
    /// </summary>
    private readonly IOptions<FlashInformationProviderOptions> _providerConfiguration;
    private readonly IRegistryService _registryService;

    public XdLimitProvider(IRegistryService registryService,
        IProductProvider productProvider,
        IOptions<FlashInformationProviderOptions> providerConfiguration,
        ILogger<XdLimitProvider> logger)
    {
        _registryService = registryService;
        _productProvider = productProvider;
        _providerConfiguration = providerConfiguration;

        _logger = logger ?? NullLogger<XdLimitProvider>.Instance;
    }

    /// <summary>
    /// Marked Windows-only because the custom-installer branch reads the registry.
    /// </summary>
    [SupportedOSPlatform("windows")]
    public int? Value
    {
        get
        {
            // Example: with CustomInstaller the registry result is returned as is, including null
            // when the service yields none; with MicrosoftInstaller and XdFlashLimitInMegaBytes
            // set to 1024 this returns 1024.
            int? xdFlashLimit = _productProvider.Value.InstallationTechnology switch
            {
                InstallationTechnology.CustomInstaller => GetXdLimitFromRegistry(),
                InstallationTechnology.MicrosoftInstaller => GetXdLimitFromFile(),
                _ => null
            };

            _logger.LogDebug("{Provider} return Xentry Diagnosis (XD) flash limit {XdFlashLimitValue}",
                nameof(XdLimitProvider), xdFlashLimit);

            return xdFlashLimit;
        }
    }

    /// <summary>
    /// No file is opened here; the method returns the configured XD option, which is null when
    /// unset.
    /// </summary>
    private int? GetXdLimitFromFile()
    {
        return _providerConfiguration.Value.XdFlashLimitInMegaBytes;
    }

    [SupportedOSPlatform("windows")]
    private int? GetXdLimitFromRegistry()
    {
        return _registryService.GetValueFromRegistryKey<int?>(_flashLimitRegistryValuePathString);
    }
}
