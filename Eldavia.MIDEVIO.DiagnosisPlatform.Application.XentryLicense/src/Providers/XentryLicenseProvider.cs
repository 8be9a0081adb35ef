/*
 * Builds a full license model by asking one provider for each property and the start key status
 * provider for the status, and passes updates to the license updater. Each read of Value creates a
 * new XentryLicenseModel and calls every injected provider once. Nothing is kept between reads, so
 * each property is only as current as its provider. Update does not touch the property providers;
 * it returns whatever the updater returns.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Updaters;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Providers;

/// <inheritdoc />
public class XentryLicenseProvider : IXentryLicenseProvider
{
    private readonly IApplicationIdProvider _applicationIdProvider;
    private readonly IAuthorizationStringProvider _authorizationStringProvider;
    private readonly ICreationDateProvider _creationDateProvider;
    private readonly IExpirationDateProvider _expirationDateProvider;
    private readonly IFreezeDateProvider _freezeDateProvider;
    private readonly IHardwareIdProvider _hardwareIdProvider;
    private readonly ILicenseNumberProvider _licenseNumberProvider;
    private readonly IXentryLicenseValueProvider _licenseValueProvider;
    private readonly ILogger<XentryLicenseProvider> _logger;
    private readonly IParametersProvider _parametersProvider;
    private readonly IPublicationVersionProvider _publicationVersionProvider;
    private readonly IStartDateProvider _startDateProvider;
    private readonly IStartKeyStatusProvider _startKeyStatusProvider;
    private readonly ITemporaryProvider _temporaryProvider;
    /// <summary>
    /// Used only by Update, while the property providers and the status provider are used only by
    /// Value.
    /// </summary>
    private readonly IXentryLicenseUpdater _xentryLicenseUpdater;
        
    /// <summary>
    /// Initializes a new instance of the <see cref="XentryLicenseProvider"/> class.
    /// </summary>
    public XentryLicenseProvider(IApplicationIdProvider applicationIdProvider, IAuthorizationStringProvider
            authorizationStringProvider, ICreationDateProvider creationDateProvider,
        IExpirationDateProvider expirationDateProvider, IFreezeDateProvider freezeDateProvider,
        IHardwareIdProvider hardwareIdProvider, ILicenseNumberProvider licenseNumberProvider,
        IParametersProvider parametersProvider, IPublicationVersionProvider publicationVersionProvider,
        IStartDateProvider startDateProvider, IStartKeyStatusProvider startKeyStatusProvider,
        ITemporaryProvider temporaryProvider, IXentryLicenseValueProvider licenseValueProvider, 
        IXentryLicenseUpdater xentryLicenseUpdater, 
        ILogger<XentryLicenseProvider>? logger)
    {
        _applicationIdProvider = applicationIdProvider;
        _authorizationStringProvider = authorizationStringProvider;
        _creationDateProvider = creationDateProvider;
        _expirationDateProvider = expirationDateProvider;
        _freezeDateProvider = freezeDateProvider;
        _hardwareIdProvider = hardwareIdProvider;
        _licenseNumberProvider = licenseNumberProvider;
        _parametersProvider = parametersProvider;
        _publicationVersionProvider = publicationVersionProvider;
        _startDateProvider = startDateProvider;
        _startKeyStatusProvider = startKeyStatusProvider;
        _temporaryProvider = temporaryProvider;
        _licenseValueProvider = licenseValueProvider;
        _xentryLicenseUpdater = xentryLicenseUpdater;
        // A null logger becomes the no-op logger.
        _logger = logger ?? NullLogger<XentryLicenseProvider>.Instance;
    }

    /// <inheritdoc />
    public XentryLicenseModel? Value
    {
        get
        {
            // The model is rebuilt on every read, so two reads can differ if the license changes
            // in between.
            var xentryLicense = GetXentryLicenseValuesFromProviders();
            // The debug entry records the whole model as built, status included.
            _logger.LogDebug("{Provider} returns xentry license {XentryLicense}", nameof(XentryLicenseProvider), xentryLicense);
            return xentryLicense;
        }
    }

    /// <inheritdoc />
    public XentryLicenseUpdateModel Update()
    {
        // The update result is not merged into any model here; a later read of Value is needed to
        // see new property values.
        return _xentryLicenseUpdater.Update();
    }

    /// <summary>
    /// Create a new <see cref="XentryLicenseModel"/> from individual <see cref="IProvider{TValue}"/>s.
    /// </summary>
    /// <returns>
    ///  New value of <see cref="XentryLicenseModel"/>.
    /// </returns>
    private XentryLicenseModel GetXentryLicenseValuesFromProviders()
    {
        // Initializers run in written order, so the property providers from AppId through Value
        // are called first and the status provider last. An exception from any one of them aborts
        // the whole build, while a null result only leaves that property empty.
        return new XentryLicenseModel
        {
            Properties = new XentryLicenseProperties
            {
                AppId = _applicationIdProvider.Value,
                AuthorizationString = _authorizationStringProvider.Value,
                CreationDate = _creationDateProvider.Value,
                ExpirationDate = _expirationDateProvider.Value,
                FreezeDate = _freezeDateProvider.Value,
                HardwareId = _hardwareIdProvider.Value,
                Number = _licenseNumberProvider.Value,
                Parameters = _parametersProvider.Value,
                PublicationVersion = _publicationVersionProvider.Value,
                StartDate = _startDateProvider.Value,
                Temporary = _temporaryProvider.Value,
                Value = _licenseValueProvider.Value
            },
            Status = _startKeyStatusProvider.Value
        };
    }
}
