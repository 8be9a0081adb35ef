/*
 * Assembles a release-information model from seven separate providers, one per field. Each access
 * to Value builds a new model and reads every provider's Value once, in the order of the object
 * initializer. Any caching depends on the provider instances that are injected. The finished model
 * is logged at trace level before it is returned.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Providers;

public class ReleaseInformationProvider : IReleaseInformationProvider
{
    /// <summary>
    /// Injected under the add-on topicality interface; it fills AddonSynchronizationDate.
    /// </summary>
    private readonly IAddonTopicalityDateProvider _addonSynchronizationProvider;
    private readonly IInstallableAddonsProvider _installableAddonsProvider;
    private readonly IInstalledAddonsProvider _installedAddonsProvider;
    private readonly ILogger<ReleaseInformationProvider> _logger;
    private readonly IReleaseInstallationDateProvider _releaseInstallationDateProvider;
    private readonly IReleaseUpdateAllowedProvider _releaseUpdateAllowedProvider;
    private readonly IReleaseUpdateMandatoryProvider _releaseUpdateMandatoryProvider;
    private readonly IReleaseVersionProvider _releaseVersionProvider;

    public ReleaseInformationProvider(IInstalledAddonsProvider installedAddonsProvider, IReleaseInstallationDateProvider releaseInstallationDateProvider, IAddonTopicalityDateProvider addonSynchronizationProvider, IReleaseVersionProvider releaseVersionProvider, IReleaseUpdateAllowedProvider releaseUpdateAllowedProvider, IReleaseUpdateMandatoryProvider releaseUpdateMandatoryProvider, IInstallableAddonsProvider installableAddonsProvider, ILogger<ReleaseInformationProvider> logger)
    {
        _installedAddonsProvider = installedAddonsProvider;
        _releaseInstallationDateProvider = releaseInstallationDateProvider;
        _addonSynchronizationProvider = addonSynchronizationProvider;
        _releaseVersionProvider = releaseVersionProvider;
        _releaseUpdateAllowedProvider = releaseUpdateAllowedProvider;
        _releaseUpdateMandatoryProvider = releaseUpdateMandatoryProvider;
        _installableAddonsProvider = installableAddonsProvider;
        _logger = logger ?? NullLogger<ReleaseInformationProvider>.Instance;
    }

    /// <summary>
    /// Expression-bodied, so every read rebuilds the model instead of storing it.
    /// </summary>
    public ReleaseInformationModel Value => GetReleaseInformationFromProviders();

    private ReleaseInformationModel GetReleaseInformationFromProviders()
    {
        // Exceptions thrown by any provider are not caught here and abort building the whole
        // model.
        var releaseInformation = new ReleaseInformationModel { InstallableAddOns = _installableAddonsProvider.Value, InstalledAddOns = _installedAddonsProvider.Value, InstallationDate = _releaseInstallationDateProvider.Value, AddonSynchronizationDate = _addonSynchronizationProvider.Value, ReleaseVersion = _releaseVersionProvider.Value, UpdateAllowed = _releaseUpdateAllowedProvider.Value, UpdateMandatory = _releaseUpdateMandatoryProvider.Value };
        _logger.LogTrace("{Provider} return {ReleaseInformation}", nameof(ReleaseInformationProvider), releaseInformation);

        return releaseInformation;
    }
}
