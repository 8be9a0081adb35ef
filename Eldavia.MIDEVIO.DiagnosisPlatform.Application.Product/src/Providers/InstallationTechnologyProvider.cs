/*
 * Maps the installer technology string read from a fixed registry value onto the
 * InstallationTechnology enumeration. Each read of Value queries the registry again through the
 * injected registry service, logs the result at debug level and returns it, keeping nothing
 * between reads. RegistryServiceException is logged as a warning and turned into Unknown, so that
 * exception never reaches callers of Value.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts.Exceptions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using System.Runtime.Versioning;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Product.Providers
{
    /// <summary>
    /// Provider class to determine the installation technology.
    /// </summary>
    /// <remarks>
    /// Initializes a new installation technology provider instance.
    /// </remarks>
    /// <param name="registryService">Registry service to read information from registry.</param>
    /// <param name="logger">The logger.</param>
    public class InstallationTechnologyProvider(
        IRegistryService registryService,
        ILogger<InstallationTechnologyProvider> logger) : IInstallationTechnologyProvider
    {
        /// <summary>
        /// The whole string, including the part after the colon, is handed as is to the registry
        /// service on every read.
        /// </summary>
        private static readonly string _installerTechnologyValueString =
            "HKLM\\Software\\WOW6432Node\\Mercedes-Benz\\Installation Framework:InstallerTechnology";
        /// <summary>
        /// Falls back to a no-op logger when none is injected, so the logging calls below need no
        /// null checks.
        /// </summary>
        private readonly ILogger<InstallationTechnologyProvider> _logger = logger ?? NullLogger<InstallationTechnologyProvider>.Instance;
        private readonly IRegistryService _registryService = registryService;
        /// <summary>
        /// Gets the installation technology.
        /// </summary>
        [SupportedOSPlatform("windows")]
        public InstallationTechnology Value
        {
            get
            {
                var installationTechnology = GetInstallationTechnologyFromRegistry();
                _logger.LogDebug(
                    "{Provider} return {InstallationTechnology}",
                    nameof(InstallationTechnologyProvider),
                    installationTechnology);
                return installationTechnology;
            }
        }

        /// <summary>
        /// Gets the installation technology from registry.
        /// </summary>
        /// <returns>Installation technology information or <see cref="InstallationTechnology.Unknown"/> if information
        /// is not available or known.</returns>
        [SupportedOSPlatform("windows")]
        private InstallationTechnology GetInstallationTechnologyFromRegistry()
        {
            // Only RegistryServiceException is handled below; any other exception from the
            // registry read or from logging propagates out of Value.
            try
            {
                var installerTechnology = _registryService.GetValueFromRegistryKey<string>(_installerTechnologyValueString);
                _logger.LogTrace(
                    "Value of {RegistryValue} is {InstallationTechnology}",
                    _installerTechnologyValueString,
                    installerTechnology);
                // Matching is exact and case-sensitive: "MSI" gives MicrosoftInstaller and "CI"
                // gives CustomInstaller, while "msi", any other text or a null result for a
                // missing value all fall to Unknown.
                return installerTechnology switch
                {
                    "MSI" => InstallationTechnology.MicrosoftInstaller,
                    "CI" => InstallationTechnology.CustomInstaller,
                    _ => InstallationTechnology.Unknown,
                };
            }
            catch (RegistryServiceException ex)
            {
                _logger.LogWarning(
                    ex,
                    "Error occured while reading information for installer technology from registry.");
                // Unknown doubles as the error result, so a caller can tell a failed read from an
                // unrecognised value only through the warning log.
                return InstallationTechnology.Unknown;
            }
        }
    }
}
