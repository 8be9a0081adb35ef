/*
 * Reports airplane mode as a nullable flag by reading the default value of a registry key through
 * IRegistryService and mapping that integer. Value calls the private reader on every access and
 * logs the result at trace level.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Network.Providers;

public class AirplaneModeProvider : IAirplaneModeProvider
{
    /// <summary>
    /// The default value under this registry path is read as an int that holds the system radio
    /// state.
    /// </summary>
    private static readonly string _airplaneModeRegistryPath =
        "HKLM\\SYSTEM\\CurrentControlSet\\Control\\RadioManagement\\SystemRadioState";
    private readonly ILogger<AirplaneModeProvider> _logger;
    private readonly IRegistryService _registryService;

    public AirplaneModeProvider(IRegistryService registryService, ILogger<AirplaneModeProvider> logger)
    {
        _registryService = registryService;
        // A null logger is replaced by the no-op instance, so later logging calls need no null
        // checks.
        _logger = logger ?? NullLogger<AirplaneModeProvider>.Instance;
    }

    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    public bool? Value
    {
        get
        {
            var airplaneMode = GetAirplaneModeFromRegistry();

            _logger.LogTrace("{Provider} returns {AirplaneMode}.", nameof(AirplaneModeProvider), airplaneMode);
            return airplaneMode;
        }
    }

    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    private bool? GetAirplaneModeFromRegistry()
    {
        // Maps 0 to false and 1 to true. Any other number gives null, and so does a missing value
        // read as null. For example, 2 yields null.
        return _registryService.GetDefaultValueFromRegistryKey<int?>(_airplaneModeRegistryPath) switch
        {
            0 => false,
            1 => true,
            _ => null
        };
    }
}
