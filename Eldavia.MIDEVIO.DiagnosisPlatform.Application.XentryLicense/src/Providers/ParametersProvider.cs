/*
 * Turns the license parameter flags for the current application id into a string of digits, one
 * digit per flag. Value calls GetLicenseParameters and logs the result. That method needs an id
 * from the application id provider, reads the license through the start key service and maps each
 * flag in order. It returns null when no id is known or when ReadLicense throws
 * InvalidLicenseException.
 */
using System.Text;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts.Exceptions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Providers;

/// <summary>
/// Provider implementation for getting the XentryLicense parameters
/// </summary>
public class ParametersProvider : IParametersProvider
{
    private readonly IApplicationIdProvider _applicationIdProvider;
    private readonly ILogger<ParametersProvider> _logger;
    private readonly IStartkeyService _startKeyService;
        
    /// <summary>
    /// Initializes a new instance of the <see cref="ParametersProvider"/> class.
    /// </summary>
    /// <param name="startKeyService">Startkey service to provide startkey information.</param>
    /// <param name="applicationIdProvider">Provider to get the current xentry application id.</param>
    /// <param name="logger">Logger instance</param>
    public ParametersProvider(IStartkeyService startKeyService, IApplicationIdProvider applicationIdProvider,
        ILogger<ParametersProvider>? logger)
    {
        _startKeyService = startKeyService;
        _applicationIdProvider = applicationIdProvider;
        // A null logger falls back to the no-op logger.
        _logger = logger ?? NullLogger<ParametersProvider>.Instance;
    }
        
    /// <inheritdoc />
    public string? Value
    {
        get
        {
            var licenseParameters = GetLicenseParameters();
            _logger.LogDebug("{Provider} returns license parameters '{LicenseParameters}'.", nameof(ParametersProvider), licenseParameters);
            return licenseParameters;
        }
    }

    private string? GetLicenseParameters()
    {
        var appId = _applicationIdProvider.Value;
        // Without an id the start key service is not called at all.
        if (!appId.HasValue)
        {
            _logger.LogTrace("Unable to get XentryLicense information. AppId is null.");
            return null;
        }

        // Only InvalidLicenseException is caught; other exceptions from the start key service
        // propagate to the caller of Value.
        try
        {
            var licenseParameters = _startKeyService.ReadLicense(appId.Value).LicenseParameter;

            _logger.LogTrace("Received start key value '{LicenseParameters}' from HPSK.", licenseParameters);

            // Flags are written in enumeration order, true as "1" and false as "0". For example,
            // the flags true, false, true give "101", and no flags give an empty string rather
            // than null.
            var stringBuilder = new StringBuilder();
            foreach (var isParameterActivated in licenseParameters)
            {
                stringBuilder.Append(isParameterActivated ? "1" : "0");
            }
            return stringBuilder.ToString();
        }
        catch (InvalidLicenseException exception)
        {
            _logger.LogWarning(exception, "Error while getting ApplicationId from HPSK.");
            return null;
        }
    }
}
