using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using System.Runtime.Versioning;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Product.Providers
{
    /// <summary>
    /// Provider class to return the basis setup status value.
    /// </summary>
    /// <remarks>
    /// Initializes a new basis setup provider instance.
    /// </remarks>
    /// <param name="registryService">Registry service to read information from registry.</param>
    /// <param name="logger">The logger.</param>
    internal class BasisSetupProvider(
        IRegistryService registryService,
        ILogger<BasisSetupProvider> logger) : IBasisSetupProvider
    {
        private static readonly string _isBasisSetupSearchPattern = "_BASIS";
        private readonly ILogger<BasisSetupProvider> _logger = logger ?? NullLogger<BasisSetupProvider>.Instance;
        private readonly IRegistryService _registryService = registryService;

        private static readonly string _appTypeRegistryValueString =
           "HKLM\\Software\\WOW6432Node\\Mercedes-Benz\\Installation Framework:AppType";
        /// <summary>
        /// Gets the basis setup status.
        /// </summary>
        [SupportedOSPlatform("windows")]
        public bool? Value
        {
            get
            {
                var isBasisSetup = GetBasisSetupFromRegistry();
                _logger.LogDebug("{Provider} return {IsBasisSetup}", nameof(BasisSetupProvider), isBasisSetup);
                return isBasisSetup;
            }
        }

        /// <summary>
        /// Gets the basis setup status indicator from registry.
        /// </summary>
        /// <returns>Information about the basis setup, or <see langword="null"/> if information is not available.</returns>
        [SupportedOSPlatform("windows")]
        private bool? GetBasisSetupFromRegistry()
        {
            var appType = _registryService.GetValueFromRegistryKey<string>(_appTypeRegistryValueString);
            _logger.LogTrace("Value of {RegistryValue} is {AppType}", _appTypeRegistryValueString, appType);
            return appType?.EndsWith(_isBasisSetupSearchPattern);
        }
    }
}
