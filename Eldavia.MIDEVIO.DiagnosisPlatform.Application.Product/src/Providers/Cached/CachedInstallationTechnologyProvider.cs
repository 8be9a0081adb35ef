using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using System.Runtime.Versioning;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Product.Providers.Cached
{
    /// <summary>
    /// Provider class to return the cached installation technology.
    /// </summary>
    /// <remarks>
    /// Initializes a new installation technology provider instance.
    /// </remarks>
    /// <param name="installationTechnologyProvider">Provider to return the installation technology.</param>
    /// <param name="cacheService">The caching service.</param>
    internal class CachedInstallationTechnologyProvider(
        IInstallationTechnologyProvider installationTechnologyProvider,
        ICachingService cacheService) : IInstallationTechnologyProvider
    {
        private readonly ICachingService _cachingService = cacheService;
        private readonly IInstallationTechnologyProvider _installationTechnologyProvider = installationTechnologyProvider;
        /// <summary>
        /// Gets the installation technology.
        /// </summary>
        [SupportedOSPlatform("windows")]
        public InstallationTechnology Value
        {
            get => _cachingService.GetOrAdd(() => _installationTechnologyProvider.Value, CachingMode.Once, this);
        }
    }
}
