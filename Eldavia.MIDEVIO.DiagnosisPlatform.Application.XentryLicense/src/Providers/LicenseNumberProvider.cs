/*
 * Reads the license number for the current application id from the start key service, returning
 * null when no id is known or the license is rejected. Value calls GetLicenseNumber and logs its
 * result at debug level. GetLicenseNumber first asks the application id provider, and only when it
 * has an id does it call ReadLicense and take LicenseNumber.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts.Exceptions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Providers;

/// <summary>
/// Provider implementation for getting the XentryLicense number
/// </summary>
public class LicenseNumberProvider : ILicenseNumberProvider
{
    private readonly IApplicationIdProvider _applicationIdProvider;
    private readonly ILogger<LicenseNumberProvider> _logger;
    private readonly IStartkeyService _startKeyService;
        
    /// <summary>
    /// Initializes a new instance of the <see cref="LicenseNumberProvider"/> class.
    /// </summary>
    /// <param name="startKeyService">Startkey service to provide startkey information.</param>
    /// <param name="applicationIdProvider">Provider to get the current xentry application id.</param>
    /// <param name="logger">Logger instance</param>
    public LicenseNumberProvider(IStartkeyService startKeyService, IApplicationIdProvider applicationIdProvider,
        ILogger<LicenseNumberProvider>? logger)
    {
        _startKeyService = startKeyService;
        _applicationIdProvider = applicationIdProvider;
        // A missing logger is replaced by the no-op logger, so later log calls need no null
        // checks.
        _logger = logger ??  NullLogger<LicenseNumberProvider>.Instance;
    }

    /// <inheritdoc />
    public int? Value
    {
        get
        {
            // Each read of Value does a fresh lookup, because nothing is stored between reads.
            var licenseNumber = GetLicenseNumber();
            _logger.LogDebug("{Provider} returns license number '{LicenseNumber}'.", nameof(LicenseNumberProvider), licenseNumber);
            return licenseNumber;
        }
    }

    /// <inheritdoc />
    public int? GetLicenseNumber()
    {
        // This class keeps no id; the provider is asked again on each call, so the result follows
        // its current value.
        var appId = _applicationIdProvider.Value;
        if (!appId.HasValue)
        {
            // Without an id the start key service is not called at all.
            _logger.LogTrace("Unable to get XentryLicense information. AppId is null.");
            return null;
        }

        // Only InvalidLicenseException is turned into null; any other exception from ReadLicense
        // reaches the caller.
        try
        {
            var licenseNumber = _startKeyService.ReadLicense(appId.Value).LicenseNumber;
            _logger.LogTrace("Received start key value '{LicenseNumber}' from HPSK.", licenseNumber);
            return licenseNumber;
        }
        catch (InvalidLicenseException exception)
        {
            _logger.LogWarning(exception, "Error while getting ApplicationId from HPSK.");
            return null;
        }
    }
}
