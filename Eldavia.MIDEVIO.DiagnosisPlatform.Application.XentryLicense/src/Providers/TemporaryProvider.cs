/*
 * Decides whether the license for the current application id counts as temporary by comparing its
 * hardware id with a fixed value. Value calls GetIsStartKeyTemporary and logs the result. That
 * method needs an id from the application id provider and reads the license through the start key
 * service. It returns null, not false, when no id is known or when ReadLicense throws
 * InvalidLicenseException.
 */
using System;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts.Exceptions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Providers;

/// <summary>
/// Provider implementation for getting whether the XentryLicense is temporary
/// </summary>
public class TemporaryProvider : ITemporaryProvider
{
    /// <summary>
    /// The hardware id that marks a license as temporary; it is matched case-insensitively using
    /// the invariant culture.
    /// </summary>
    private static readonly string _temporaryHwIdValue = "000000000000";
    private readonly IApplicationIdProvider _applicationIdProvider;
    private readonly ILogger<TemporaryProvider> _logger;
    private readonly IStartkeyService _startKeyService;

    /// <summary>
    /// Initializes a new instance of the <see cref="TemporaryProvider"/> class.
    /// </summary>
    /// <param name="startKeyService">Startkey service to provide startkey information.</param>
    /// <param name="applicationIdProvider">Provider to get the current xentry application id.</param>
    /// <param name="logger">Logger instance</param>
    public TemporaryProvider(IStartkeyService startKeyService, IApplicationIdProvider applicationIdProvider,
        ILogger<TemporaryProvider>? logger)
    {
        _startKeyService = startKeyService;
        _applicationIdProvider = applicationIdProvider;
        // A null logger becomes the no-op logger.
        _logger = logger ?? NullLogger<TemporaryProvider>.Instance;
    }

    /// <inheritdoc />
    public bool? Value
    {
        get
        {
            var isStartKeyTemporary = GetIsStartKeyTemporary();
            _logger.LogDebug("{Provider} returns temporary license '{IsTemporary}'.", nameof(TemporaryProvider), isStartKeyTemporary);
            return isStartKeyTemporary;
        }
    }

    private bool? GetIsStartKeyTemporary()
    {
        // Without an id the license is not read and the answer stays unknown (null) rather than
        // false.
        var appId = _applicationIdProvider.Value;
        if (!appId.HasValue)
        {
            _logger.LogTrace("Unable to get XentryLicense information. AppId is null.");
            return null;
        }

        try
        {
            var hardwareId = _startKeyService.ReadLicense(appId.Value).HardwareId;
            // The result is true only on a match that ignores case; any other hardware id,
            // including null, gives false.
            return string.Equals(hardwareId, _temporaryHwIdValue, StringComparison.InvariantCultureIgnoreCase);
        }
        catch (InvalidLicenseException exception)
        {
            // Other exception types are not caught here.
            _logger.LogWarning(exception, "Error while getting ApplicationId from HPSK.");
            return null;
        }
    }
}
