/*
 * Supplies the numbers of add-ons that can be installed, choosing a source by the product's
 * installation technology. Custom installer products go through the update-information XML file
 * named in the options, which is read and deserialized. Every other technology, and a missing
 * product, gets an empty array.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Product.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Options;
using Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Serialization.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem.Contracts;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Providers;

public class InstallableAddonsProvider : IInstallableAddonsProvider
{
    private readonly IFileSystemService _fileSystemService;
    private readonly ILogger<InstallableAddonsProvider> _logger;
    private readonly IProductProvider _productProvider;
    private readonly IOptions<ReleaseInformationProviderOptions> _providerConfiguration;
    private readonly IXmlSerializer _xmlSerializer;

    public InstallableAddonsProvider(IFileSystemService fileSystemService, IProductProvider productProvider, IOptions<ReleaseInformationProviderOptions> providerConfiguration, IXmlSerializer xmlSerializer, ILogger<InstallableAddonsProvider> logger)
    {
        _fileSystemService = fileSystemService;
        _productProvider = productProvider;
        _providerConfiguration = providerConfiguration;
        _xmlSerializer = xmlSerializer;
        _logger = logger ?? NullLogger<InstallableAddonsProvider>.Instance;
    }

    public IReadOnlyCollection<int> Value
    {
        get
        {
            // Only CustomInstaller has its own arm; MicrosoftInstaller and a null product both
            // fall to the default arm.
            var result = _productProvider.Value?.InstallationTechnology switch
            {
                InstallationTechnology.CustomInstaller => GetInstallableAddonsFromXmlFile(),
                _ => GetInstallableAddonsForAnUnknownInstallerTechnology()
            };
            // The collection is passed as a structured log argument, so it is only formatted when
            // debug logging is enabled.
            _logger.LogDebug(message: "{Provider} return installable addons {InstallableAddOns}", nameof(InstallableAddonsProvider), result);

            return result;
        }
    }

    /// <summary>
    /// Array.Empty hands back one shared empty instance, so this arm allocates nothing per call.
    /// </summary>
    private static IReadOnlyCollection<int> GetInstallableAddonsForAnUnknownInstallerTechnology()
        => Array.Empty<int>();

    private IReadOnlyCollection<int> GetInstallableAddonsFromXmlFile()
    {
        // No catch surrounds these calls, so a failed read or deserialization reaches the caller
        // of Value.
        var content = _fileSystemService.ReadAllText(_providerConfiguration.Value.UpdateInformationFilepath);
        var updateInformation = _xmlSerializer.Deserialize<Objects.UpdateInformation>(content);

        return Array.Empty<int>();
    }
}
