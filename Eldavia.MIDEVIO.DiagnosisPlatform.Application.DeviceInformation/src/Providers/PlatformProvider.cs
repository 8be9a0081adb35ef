using System.Runtime.Versioning;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Product.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsManagementInstrumentation.Contracts;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.DeviceInformation.Providers;

/// <inheritdoc />
public class PlatformProvider : IPlatformProvider
{
    /// <summary>
    /// The XDPad1 identifier.
    /// </summary>
    private static readonly string _diagnosisPad1Identifier = "Daimler-XDPad";

    /// <summary>
    /// The XDPad2 identifier.
    /// </summary>
    private static readonly string _diagnosisPad2Identifier = "Daimler-XDPad2";

    /// <summary>
    /// The DiagnosisPad3 identifier (aka. MB-XDPad-5).
    /// </summary>
    private static readonly string _diagnosisPad3Identifier = "MB-XDPad5";

    /// <summary>
    /// List of product types for open shell installations.
    /// </summary>
    private static readonly IEnumerable<ProductType> _openShellProducts =
    [
        ProductType.XentryPassThru,
        ProductType.XentryDiagnosis
    ];

    /// <summary>
    /// The WMI class name to read SMBIOSAssetTag.
    /// </summary>
    private static readonly string _wmiClassName = "Win32_SystemEnclosure";

    /// <summary>
    /// The WMI property name to read SMBIOSAssetTag.
    /// </summary>
    private static readonly string _wmiPropertyName = "SMBIOSAssetTag";

    /// <summary>
    /// The logger.
    /// </summary>
    private readonly ILogger<PlatformProvider> _logger;

    /// <summary>
    /// The product provider.
    /// </summary>
    private readonly IProductProvider _productProvider;

    /// <summary>
    /// The WMI service.
    /// </summary>
    private readonly IWmiService _wmiService;

    /// <summary>
    /// Initializes a new instance of the <see cref="PlatformProvider"/> class.
    /// </summary>
    /// <param name="wmiService">The wmi service.</param>
    /// <param name="productProvider">The product provider.</param>
    /// <param name="logger">The logger.</param>
    public PlatformProvider(
        IWmiService wmiService,
        IProductProvider productProvider,
        ILogger<PlatformProvider> logger)
    {
        _wmiService = wmiService;
        _productProvider = productProvider;
        _logger = logger ?? NullLogger<PlatformProvider>.Instance;
    }

    /// <summary>
    /// Returns the Platform of the product.
    /// </summary>
    [SupportedOSPlatform("windows")]
    public Platform Value
    {
        get
        {
            var platform = Platform.Unknown;

            var assetTag = GetAssetTagValue();

            if (DoesIdentifierMatch(_diagnosisPad1Identifier, assetTag))
            {
                platform = Platform.DiagnosisPad1;
            }
            else if (DoesIdentifierMatch(_diagnosisPad2Identifier, assetTag))
            {
                platform = Platform.DiagnosisPad2;
            }
            else if (DoesIdentifierMatch(_diagnosisPad3Identifier, assetTag))
            {
                platform = Platform.DiagnosisPad3;
            }
            else if (IsOpenShellProductInstalled())
            {
                platform = Platform.OpenShell;
            }

            _logger.LogDebug("{Provider} return platform {Platfrom}", nameof(PlatformProvider), platform);

            return platform;
        }
    }

    /// <summary>
    /// Returns whether the given identifier equals the assetTag.
    /// </summary>
    /// <param name="identifier">The identifier.</param>
    /// <param name="smbiosAssetTag">Value of SMBIOSAssetTag.</param>
    /// <returns>Identifier matches the SMBIOSAssetTag.</returns>
    private static bool DoesIdentifierMatch(string identifier, string? smbiosAssetTag)
        => smbiosAssetTag?.Equals(identifier) ?? false;

    /// <summary>
    /// Returns the value of SMBIOSAssetTag.
    /// </summary>
    /// <returns>Value of SMBIOSAssetTag.</returns>
    [SupportedOSPlatform("windows")]
    private string? GetAssetTagValue()
    {
        var assetTag = _wmiService.PropertyQuery<string>(_wmiClassName, _wmiPropertyName);

        _logger.LogTrace(
            "Value of SMBIOS asset tag is {SMBIOSAssetTag}",
            assetTag);

        return assetTag;
    }

    /// <summary>
    /// Checks whether the product is installed.
    /// </summary>
    /// <returns>Product is installed.</returns>
    [SupportedOSPlatform("windows")]
    private bool IsOpenShellProductInstalled()
        => _openShellProducts.Any(p => p == _productProvider.Value?.Type);
}
