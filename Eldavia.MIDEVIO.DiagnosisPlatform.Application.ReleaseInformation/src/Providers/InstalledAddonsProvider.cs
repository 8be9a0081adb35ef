/*
 * Lists the numbers of installed add-ons as a sorted list of integers. Value picks a source by the
 * product's installation technology: the registry for Microsoft Installer,
 * GetInstalledAddOnsFromDirectory for custom installs, and nothing otherwise. Each source yields
 * strings, and Value keeps only those that parse as int and sorts them ascending. The registry
 * path walks the subkeys of a modules key, keeps those flagged as add-ons, and cuts the number out
 * of each default value with GetAddOnNumber.
 */
using System.Runtime.Versioning;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Product.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Options;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts.Exceptions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Providers;

public partial class InstalledAddonsProvider : IInstalledAddonsProvider
{
    /// <summary>
    /// Name of the value that marks a module subkey as an add-on; it is matched case-sensitively
    /// against the subkey's value names.
    /// </summary>
    private static readonly string _isAddOnRegistryValueString = "IsAddOn";

    private static readonly string _modulesRegistryKeyString = "HKLM\\Software\\WOW6432Node\\Mercedes-Benz\\Installation Framework\\Modules";

    private readonly IFileSystemService _fileSystemService;
    private readonly ILogger<InstalledAddonsProvider> _logger;
    private readonly IProductProvider _productProvider;
    private readonly IOptions<ReleaseInformationProviderOptions> _providerConfiguration;
    private readonly Infrastructure.Registry.Contracts.IRegistryService _registryService;

    public InstalledAddonsProvider(IFileSystemService fileSystemService, IProductProvider productProvider, IOptions<ReleaseInformationProviderOptions> providerConfiguration, Infrastructure.Registry.Contracts.IRegistryService registryService, ILogger<InstalledAddonsProvider> logger)
    {
        _fileSystemService = fileSystemService;
        _logger = logger ?? NullLogger<InstalledAddonsProvider>.Instance;
        _productProvider = productProvider;
        _providerConfiguration = providerConfiguration;
        _registryService = registryService;
    }

    [SupportedOSPlatform("windows")]
    public IReadOnlyCollection<int> Value
    {
        get
        {
            // Strings that fail to parse are dropped silently, such as an empty string left after
            // trimming zeros. Duplicates are kept and the order is ascending.
            var installedAddOns = (_productProvider.Value?.InstallationTechnology switch
            {
                InstallationTechnology.MicrosoftInstaller => GetInstalledAddOnsFromRegistry(),
                InstallationTechnology.CustomInstaller => GetInstalledAddOnsFromDirectory(),
                _ => GetInstalledAddOnsFromAnUnknownInstallerTechnology()
            })
            .Select(str => int.TryParse(str, out var x) ? (true, x) : (false, default))
            .Where(x => x.Item1)
            .Select(x => x.Item2)
            .OrderBy(x => x)
            .ToList();

            _logger.LogDebug(message: "{Provider} return installed addons {InstalledAddOns}", nameof(InstalledAddonsProvider), installedAddOns);
            return installedAddOns;
        }
    }

    /// <summary>
    /// Takes the text after the last hyphen, cuts it at the first backslash and strips leading
    /// zeros; for example "X-0042\bin" gives "42". Input without a hyphen is used whole, all zeros
    /// give an empty string, and null gives null.
    /// </summary>
    private static string? GetAddOnNumber(string? input)
        => input?.Split('-').LastOrDefault()?.Split('\\').FirstOrDefault()?.TrimStart('0');

    private static IReadOnlyCollection<string> GetInstalledAddOnsFromAnUnknownInstallerTechnology()
        => Array.Empty<string>();

    [SupportedOSPlatform("windows")]
    private IReadOnlyCollection<string> GetInstalledAddOnsFromRegistry()
    {
        var installedAddOns = new List<string>();
        try
        {
            // If opening returns null, the subkey list is empty and the method returns an empty
            // list.
            var modulesRegistryKey = _registryService.Open(_modulesRegistryKeyString, false);

            var moduleSubKeyNames = modulesRegistryKey?.GetRegistrySubKeyNames() ?? Array.Empty<string>();
            foreach (var moduleSubKeyName in moduleSubKeyNames)
            {
                try
                {
                    var moduleSubKey = modulesRegistryKey?.OpenSubKey(moduleSubKeyName);
                    var names = moduleSubKey?.GetRegistryValueNames() ?? Array.Empty<string>();
                    // The name check runs first, so the bool is only read when the value exists,
                    // and it must read as true.
                    var containsAddOnRegistryValue = names.Any(x => x.Equals(_isAddOnRegistryValueString)) && (moduleSubKey?.GetRegistryValue<bool>(_isAddOnRegistryValueString) ?? false);
                    if (!containsAddOnRegistryValue)
                        continue;

                    // The module's default value carries the add-on identifier; a subkey whose
                    // value yields null is skipped.
                    var addOn = GetAddOnNumber(moduleSubKey?.GetDefaultRegistryValue<string>());
                    if (addOn is not null)
                        installedAddOns.Add(addOn);
                }
                catch (RegistryServiceException e)
                {
                    _logger.LogTrace("Error while reading installed addon {AddOnNumber} from registry. {ExceptionReason}", moduleSubKeyName, e.Message);
                }
            }
        }
        catch (RegistryServiceException e)
        {
            _logger.LogError(e, "Error while reading installed addons from registry");
        }

        return installedAddOns;
    }
}
