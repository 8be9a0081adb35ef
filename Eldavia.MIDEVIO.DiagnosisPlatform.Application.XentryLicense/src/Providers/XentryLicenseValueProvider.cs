using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts.Exceptions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Providers;

/// <summary>
/// Provider implementation for getting the XentryLicense value
/// </summary>
public class XentryLicenseValueProvider : IXentryLicenseValueProvider
{
    private readonly IApplicationIdProvider _applicationIdProvider;
    private readonly ILogger<XentryLicenseValueProvider> _logger;
    private readonly IStartkeyService _startKeyService;

    /// <summary>
    /// Initializes a new instance of the <see cref="XentryLicenseValueProvider"/> class.
    /// </summary>
    /// <param name="startKeyService">Startkey service to provide startkey information.</param>
    /// <param name="applicationIdProvider">Provider to get the current xentry application id.</param>
    /// <param name="logger">Logger instance</param>
    public XentryLicenseValueProvider(IStartkeyService startKeyService, IApplicationIdProvider applicationIdProvider,
        ILogger<XentryLicenseValueProvider>? logger)
    {
        _startKeyService = startKeyService;
        _applicationIdProvider = applicationIdProvider;
        _logger = logger ?? NullLogger<XentryLicenseValueProvider>.Instance;
    }

    /// <inheritdoc />
    public string? Value
    {
        get
        {
            var licenseValue = GetXentryLicenseValue();
            _logger.LogDebug("{Provider} returns license value '{LicenseValue}'.", nameof(XentryLicenseValueProvider), licenseValue);
            return licenseValue;
        }
    }

    private string? GetXentryLicenseValue()
    {
        var applicationId = _applicationIdProvider.Value;
        if (!applicationId.HasValue)
        {
            return null;
        }

        try
        {
            // DIAGPLAT-7697 Xentry UI must show always the content of the startkey file
            var startKeyValue = _startKeyService.ReadLicenseString(applicationId.Value);

            _logger.LogTrace("Received start key value '{StartKeyValue}' from HPSK.", startKeyValue);
            return startKeyValue;
        }
        catch (InvalidLicenseException exception)
        {
            _logger.LogWarning(exception, "Error while checking license.");
            return null;
        }
    }
}
