/*
 * Reads the license start date for the current application id through the start key service. Value
 * calls GetStartDate and logs what it returns. GetStartDate needs an id from the application id
 * provider before it calls ReadLicense and takes StartDate. The result is null when there is no id
 * or when ReadLicense throws InvalidLicenseException.
 */
using System;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts.Exceptions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Providers;

/// <summary>
/// Provider implementation for getting the XentryLicense start date
/// </summary>
public class StartDateProvider : IStartDateProvider
{
    private readonly IApplicationIdProvider _applicationIdProvider;
    private readonly ILogger<StartDateProvider> _logger;
    private readonly IStartkeyService _startKeyService;

    /// <summary>
    /// Initializes a new instance of the <see cref="StartDateProvider"/> class.
    /// </summary>
    /// <param name="startKeyService">Startkey service to provide startkey information.</param>
    /// <param name="applicationIdProvider">Provider to get the current xentry application id.</param>
    /// <param name="logger">Logger instance</param>
    public StartDateProvider(IStartkeyService startKeyService, IApplicationIdProvider applicationIdProvider,
        ILogger<StartDateProvider>? logger)
    {
        _startKeyService = startKeyService;
        _applicationIdProvider = applicationIdProvider;
        // A null logger becomes the no-op logger.
        _logger = logger ?? NullLogger<StartDateProvider>.Instance;
    }

    /// <inheritdoc />
    public DateTime? Value
    {
        get
        {
            var startDate = GetStartDate();
            _logger.LogDebug("{Provider} returns start date '{StartDate}'.", nameof(StartDateProvider), startDate);
            return startDate;
        }
    }

    private DateTime? GetStartDate()
    {
        // The id provider is asked on every call; this class stores neither the id nor the date.
        var appId = _applicationIdProvider.Value;
        if (!appId.HasValue)
        {
            _logger.LogTrace("Unable to get XentryLicense information. AppId is null.");
            return null;
        }

        // Only InvalidLicenseException is caught; other exceptions from the start key service
        // reach the caller of Value.
        try
        {
            var startDate = _startKeyService.ReadLicense(appId.Value).StartDate;

            _logger.LogTrace("Received start date '{StartDate}' from HPSK.", startDate);
            return startDate;
        }
        catch (InvalidLicenseException exception)
        {
            // The exception is logged as a warning and replaced by null.
            _logger.LogWarning(exception, "Error while getting ApplicationId from HPSK.");
            return null;
        }
    }
}
