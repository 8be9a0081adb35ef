using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.DeviceInformation.Providers;

/// <inheritdoc />
public class DeviceInformationProvider : IDeviceInformationProvider
{
    /// <summary>
    /// The country provider.
    /// </summary>
    private readonly ICountryProvider _countryProvider;

    /// <summary>
    /// The hardware id old provider.
    /// </summary>
    private readonly IHardwareIdOldProvider _hardwareIdOldProvider;

    /// <summary>
    /// The hardware id provider
    /// </summary>
    private readonly IHardwareIdProvider _hardwareIdProvider;

    /// <summary>
    /// The language provider.
    /// </summary>
    private readonly ILanguageProvider _languageProvider;

    /// <summary>
    /// The logger.
    /// </summary>
    private readonly ILogger<DeviceInformationProvider> _logger;

    /// <summary>
    /// The name provider.
    /// </summary>
    private readonly INameProvider _nameProvider;

    /// <summary>
    /// The platform provider.
    /// </summary>
    private readonly IPlatformProvider _platformProvider;

    /// <summary>
    /// The serial number provider.
    /// </summary>
    private readonly ISerialNumberProvider _serialNumberProvider;

    /// <summary>
    /// The system number provider.
    /// </summary>
    private readonly ISystemNumberProvider _systemNumberProvider;

    /// <summary>
    /// Initializes a new instance of the <see cref="DeviceInformationProvider"/> class.
    /// </summary>
    /// <param name="countryProvider">The country provider.</param>
    /// <param name="hardwareIdProvider">The hardware id provider.</param>
    /// <param name="languageProvider">The language provider.</param>
    /// <param name="nameProvider">The name provider.</param>
    /// <param name="serialNumberProvider">The serial number provider.</param>
    /// <param name="hardwareIdOldProvider">The hardware id old provider.</param>
    /// <param name="platformProvider">The platform provider.</param>
    /// <param name="systemNumberProvider">The system number provider.</param>
    /// <param name="logger">The logger.</param>
    public DeviceInformationProvider(
        ICountryProvider countryProvider,
        IHardwareIdProvider hardwareIdProvider,
        ILanguageProvider languageProvider,
        INameProvider nameProvider,
        ISerialNumberProvider serialNumberProvider,
        IHardwareIdOldProvider hardwareIdOldProvider,
        IPlatformProvider platformProvider,
        ISystemNumberProvider systemNumberProvider,
        ILogger<DeviceInformationProvider> logger)
    {
        _countryProvider = countryProvider;
        _hardwareIdProvider = hardwareIdProvider;
        _languageProvider = languageProvider;
        _nameProvider = nameProvider;
        _serialNumberProvider = serialNumberProvider;
        _hardwareIdOldProvider = hardwareIdOldProvider;
        _platformProvider = platformProvider;
        _systemNumberProvider = systemNumberProvider;
        _logger = logger ?? NullLogger<DeviceInformationProvider>.Instance;
    }

    /// <summary>
    /// Get value if device information properties.
    /// </summary>
    public DeviceInformationModel? Value
        => GetDeviceInformationFromProviders();

    /// <summary>
    /// Loads the device information from all the properties providers.
    /// </summary>
    /// <returns>The device information model.</returns>
    private DeviceInformationModel? GetDeviceInformationFromProviders()
    {
        var info = new DeviceInformationModel
            {
                Country = _countryProvider.Value,
                HardwareId = _hardwareIdProvider.Value,
                HardwareIdOld = _hardwareIdOldProvider.Value,
                Language = _languageProvider.Value,
                SystemName = _nameProvider.Value,
                SerialNumber = _serialNumberProvider.Value,
                Platform = _platformProvider.Value,
                SystemNumber = _systemNumberProvider.Value
            };

        _logger.LogTrace("{Provider} return {DeviceInformation}", nameof(DeviceInformationProvider), info);
        return info;
    }
}
