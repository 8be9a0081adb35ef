/*
 * Reads the publication version for the current application id from the start key service. Value
 * calls GetPublicationVersion and logs its result at debug level. GetPublicationVersion asks the
 * application id provider first and reads the license only when an id exists. It returns null in
 * two cases: there is no id, or ReadLicense throws InvalidLicenseException.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts.Exceptions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Providers;

/// <summary>
/// Provider implementation for getting the XentryLicense publication version
/// </summary>
public class PublicationVersionProvider : IPublicationVersionProvider
{
    private readonly IApplicationIdProvider _applicationIdProvider;
    private readonly ILogger<PublicationVersionProvider> _logger;
    private readonly IStartkeyService _startKeyService;

    /// <summary>
    /// Initializes a new instance of the <see cref="PublicationVersionProvider"/> class.
    /// </summary>
    /// <param name="startKeyService">Startkey service to provide startkey information.</param>
    /// <param name="applicationIdProvider">Provider to get the current xentry application id.</param>
    /// <param name="logger">Logger instance</param>
    public PublicationVersionProvider(IStartkeyService startKeyService, IApplicationIdProvider applicationIdProvider,
        ILogger<PublicationVersionProvider>? logger)
    {
        _startKeyService = startKeyService;
        _applicationIdProvider = applicationIdProvider;
        // Without a logger the no-op logger is used, so logging calls need no null checks.
        _logger = logger ?? NullLogger<PublicationVersionProvider>.Instance;
    }

    /// <inheritdoc />
    public int? Value
    {
        get
        {
            var publicationVersion = GetPublicationVersion();
            _logger.LogDebug("{Provider} returns publication version '{PublicationVersion}'.", nameof(PublicationVersionProvider), publicationVersion);
            return publicationVersion;
        }
    }

    private int? GetPublicationVersion()
    {
        // No id is kept here; the provider is asked on each call, so the result follows its
        // current value.
        var appId = _applicationIdProvider.Value;
        if (!appId.HasValue)
        {
            _logger.LogTrace("Unable to get XentryLicense information. AppId is null.");
            return null;
        }

        // Other exception types from ReadLicense are not caught and reach the caller of Value.
        try
        {
            var publicationVersion = _startKeyService.ReadLicense(appId.Value).PublicationVersion;

            _logger.LogTrace("Received start key value '{PublicationVersion}' from HPSK.", publicationVersion);
            return publicationVersion;

        }
        catch (InvalidLicenseException exception)
        {
            // The warning keeps the exception, while the caller only sees null.
            _logger.LogWarning(exception, "Error while getting ApplicationId from HPSK.");
            return null;
        }
    }
}
