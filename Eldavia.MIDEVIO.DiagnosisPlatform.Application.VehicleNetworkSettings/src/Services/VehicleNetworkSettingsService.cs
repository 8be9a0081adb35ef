/*
 * Loads and saves the vehicle's network settings as an XML file in the configured directory. Proxy
 * credentials, the WiFi SSID and the WiFi password go through the same Encryption routine, using
 * the injected service's Encrypt on the way to disk and its Decrypt on the way back. Both public
 * methods validate the options first. Saving creates the directory if needed, then writes the
 * file, reads it back and compares the XML, sleeping between attempts, until the two match or
 * MaximumRetries attempts are used up. Write errors are only logged, so the read-back comparison
 * is what detects them.
 */
using System;
using System.IO;
using System.Security;
using System.Threading;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Services.Exceptions;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Services.Objects;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Services.Options;
using Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Serialization.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem.Contracts.Exceptions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Services;

public class VehicleNetworkSettingsService : IVehicleNetworkSettingsService
{
    private readonly IOptions<VehicleNetworkSettingsServiceOptions> _configuration;
    private readonly IDecryptionService _dpapiDecryptionService;
    private readonly IFileSystemService _fileSystemService;
    /// <summary>
    /// Never null after construction, because the constructor substitutes NullLogger.
    /// </summary>
    private readonly ILogger<VehicleNetworkSettingsService>? _logger;
    private readonly Lazy<TimeSpan> _waitTimeSpan;
    private readonly IXmlSerializer _xmlSerializer;

    public VehicleNetworkSettingsService(IFileSystemService fileSystemService, IXmlSerializer xmlSerializer, IDecryptionService dpapiDecryptionService, IOptions<VehicleNetworkSettingsServiceOptions> options, ILogger<VehicleNetworkSettingsService>? logger)
    {
        _fileSystemService = fileSystemService;
        _xmlSerializer = xmlSerializer;
        _dpapiDecryptionService = dpapiDecryptionService;
        _configuration = options;
        _logger = logger ?? NullLogger<VehicleNetworkSettingsService>.Instance;
        // Next(5) yields 0 to 4, so the pause is 0, 100, 200, 300 or 400 ms. It is picked once per
        // instance and reused for every retry; for example, each pause is 300 ms when Next returns
        // 3.
        _waitTimeSpan = new Lazy<TimeSpan>(() => TimeSpan.FromMilliseconds(100 * new Random().Next(5)));
    }

    public NetworkSettings GetVehicleNetworkSettings()
    {
        CheckConfiguration();
        // Reading throws NotConfiguredException when the file is missing; absence is never
        // reported as null.
        return ReadVehicleNetworkSettingsFromFile()!;
    }

    public void SetVehicleNetworkSettings(NetworkSettings vehicleNetworkSettings)
    {
        CheckConfiguration();

        // Checked after the options, so an invalid configuration is reported first.
        if (vehicleNetworkSettings == default)
        {
            throw new VehicleNetworkSettingsServiceException($"Failed to store {nameof(NetworkSettings)}.", new ArgumentNullException(nameof(vehicleNetworkSettings)));
        }

        // Only saving ensures the directory exists; reading does not create it.
        CheckFileLocation();

        var round = 1;

        do
        {
            StoreVehicleNetworkSettingsToFile(vehicleNetworkSettings);
            var storedNetworkSettings = ReadVehicleNetworkSettingsFromFile();

            // The read-back has been decrypted, and the caller's object was never encrypted, so
            // equal XML means the file round-trips to the same values. A value that fails to
            // decrypt stays different and forces another attempt.
            if (_xmlSerializer.Serialize(vehicleNetworkSettings) == _xmlSerializer.Serialize(storedNetworkSettings!))
            {
                _logger?.LogInformation($"{nameof(NetworkSettings)} stored successfully.");
                return;
            }

            _logger?.LogDebug("Round {Round}. Try to store {NetworkSettings}, failed.", round, nameof(NetworkSettings));

            // The pause also happens after the last failed attempt, before the loop condition is
            // checked.
            Thread.Sleep(_waitTimeSpan.Value);
            // round counts attempts from 1. With MaximumRetries 3, the loop writes at rounds 1, 2
            // and 3 and stops when round reaches 4. With 0 or a negative value, it writes once.
            round++;

            _logger?.LogTrace("Retrying to store {NetworkSettings}.", nameof(NetworkSettings));
        } while (round <= _configuration.Value.MaximumRetries);

        // round is one past the last attempt here, e.g. 4 after three attempts.
        _logger?.LogError(message: "Failed after {Round} retries, to store {NetworkSettings}.", round, nameof(NetworkSettings));

        throw new VehicleNetworkSettingsServiceException($"Failed to store {nameof(NetworkSettings)} after {_configuration.Value.MaximumRetries} retries.");
    }

    private void CheckConfiguration()
    {
        // default is null for each of these types, so empty strings and a MaximumRetries of 0 pass
        // this check.
        if (_configuration?.Value?.MaximumRetries == default || _configuration?.Value?.VehicleNetworkSettingsDirectory == default || _configuration?.Value?.VehicleNetworkSettingsFilename == default)
        {
            _logger?.LogWarning("{Options} are invalid. Values is null.", nameof(VehicleNetworkSettingsServiceOptions));
            throw new VehicleNetworkSettingsServiceException("Unable to store NetworkSettings. Configuration directory or filename is null.");
        }
    }

    private void CheckFileLocation()
    {
        // The listed file system errors become VehicleNetworkSettingsServiceException; other
        // exceptions propagate.
        try
        {
            if (!_fileSystemService.DirectoryExists(_configuration.Value!.VehicleNetworkSettingsDirectory))
            {
                _logger?.LogDebug("VehicleNetworkSettings directory '{Directory}' does not exists. Will be created.", _configuration.Value.VehicleNetworkSettingsDirectory);

                _ = _fileSystemService.CreateDirectory(_configuration.Value.VehicleNetworkSettingsDirectory);

                _logger?.LogDebug("VehicleNetworkSettings directory created.");
            }
            else
            {
                _logger?.LogDebug("VehicleNetworkSettings directory '{Directory}' already exists.", _configuration.Value.VehicleNetworkSettingsDirectory);
            }
        }
        catch (Exception exception) when (exception is SecurityException or UnauthorizedAccessException or IOException or NotSupportedException)
        {
            throw new VehicleNetworkSettingsServiceException($"Failed to create VehicleNetworkSettings directory '{_configuration.Value?.VehicleNetworkSettingsDirectory}'.");
        }
    }

    /// <summary>
    /// Applies encryptionFunction in place and returns the same object it was given, so callers
    /// must pass an object they accept being changed. A null input returns null.
    /// </summary>
    private NetworkSettings? Encryption(NetworkSettings? networkSettings, bool handleProxyUserName, Func<string, string?> encryptionFunction)
    {
        if (networkSettings == default)
        {
            return default;
        }

        var workingNetworkSettings = networkSettings;

        // LAN proxy values are only touched when the user name is non-empty. The password follows
        // the user, so with user "" and password "x" the password stays "x".
        if (!string.IsNullOrEmpty(networkSettings.LanSettings?.ProxySettings?.User))
        {
            // Only the LAN user name depends on handleProxyUserName; both callers in this class
            // pass true.
            if (handleProxyUserName)
            {
                workingNetworkSettings.LanSettings!.ProxySettings!.User = encryptionFunction(networkSettings.LanSettings.ProxySettings.User)!;
            }

            workingNetworkSettings.LanSettings!.ProxySettings!.Password = encryptionFunction(networkSettings.LanSettings.ProxySettings.Password)!;
        }

        // The WiFi proxy user and password are transformed together whenever the user is
        // non-empty, regardless of handleProxyUserName.
        if (!string.IsNullOrEmpty(networkSettings.WifiSettings?.ProxySettings?.User))
        {
            workingNetworkSettings.WifiSettings!.ProxySettings!.Password = encryptionFunction(networkSettings.WifiSettings.ProxySettings.Password)!;
            workingNetworkSettings.WifiSettings.ProxySettings.User = encryptionFunction(networkSettings.WifiSettings.ProxySettings.User)!;
        }

        // Ssid decides for both itself and the WiFi password.
        if (!string.IsNullOrEmpty(networkSettings.WifiSettings?.Ssid))
        {
            workingNetworkSettings.WifiSettings!.Ssid = encryptionFunction(networkSettings.WifiSettings.Ssid)!;
            workingNetworkSettings.WifiSettings.Password = encryptionFunction(networkSettings.WifiSettings.Password)!;
        }

        return workingNetworkSettings;
    }

    private NetworkSettings? ReadVehicleNetworkSettingsFromFile()
    {
        try
        {
            var storageFile = _fileSystemService.CombinePath(_configuration.Value!.VehicleNetworkSettingsDirectory!, _configuration.Value.VehicleNetworkSettingsFilename!);

            if (_fileSystemService.FileExist(storageFile))
            {
                var content = _fileSystemService.ReadAllText(storageFile);
                var vehicleNetworkSettings = _xmlSerializer.Deserialize<NetworkSettings?>(content);

                // Decrypt is passed here, so settings come back in plain text. The injected
                // service decides what happens to a value it cannot decrypt.
                var decryptedSettings = Encryption(
                                            networkSettings: vehicleNetworkSettings,
                                            handleProxyUserName: true,
                                            encryptionFunction: _dpapiDecryptionService.Decrypt!
                                        );

                return decryptedSettings;
            }

            _logger?.LogWarning(message: "No vehicle network settings file found at '{FilePathName}'.", storageFile);
            // A missing file is reported as NotConfiguredException rather than an empty result.
            throw new NotConfiguredException("No vehicle network settings found.");
        }
        catch (FileSystemServiceException)
        {
            // File system service failures are rethrown with the configured file and directory in
            // the message.
            throw new VehicleNetworkSettingsServiceException($"Failed to read vehicle network settings from file '{_configuration.Value?.VehicleNetworkSettingsFilename}' in directory '{_configuration.Value?.VehicleNetworkSettingsDirectory}'.)");
        }
    }

    private void StoreVehicleNetworkSettingsToFile(NetworkSettings vehicleNetworkSettings)
    {
        try
        {
            var storageFile = _fileSystemService.CombinePath(_configuration.Value!.VehicleNetworkSettingsDirectory!, _configuration.Value.VehicleNetworkSettingsFilename!);
            // Encryption changes the settings it is given, so it gets a copy and the caller's settings stay plain.
            var workingCopy = _xmlSerializer.Deserialize<NetworkSettings>(_xmlSerializer.Serialize(vehicleNetworkSettings));
            // Encrypt is passed as the function, so the rules that decrypt on read also decide
            // which fields are encrypted on write.
            var encryptedSettings = Encryption(workingCopy, true, _dpapiDecryptionService.Encrypt!);
            var serializedData = _xmlSerializer.Serialize(encryptedSettings);

            _fileSystemService.WriteAllText(storageFile, serializedData);
        }
        catch (Exception exception) when (exception is IOException or UnauthorizedAccessException or ArgumentException)
        {
            // Write failures are only logged at debug level; SetVehicleNetworkSettings notices
            // them through its read-back comparison and retries.
            _logger?.LogDebug(exception, "Storing {NetworkSettings} failed.", nameof(NetworkSettings));
        }
    }
}
