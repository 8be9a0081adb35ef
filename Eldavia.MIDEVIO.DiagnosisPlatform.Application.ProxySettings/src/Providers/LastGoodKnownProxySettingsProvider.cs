using System;
using System.Runtime.Serialization;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings.Options;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Serialization.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem.Contracts.Exceptions;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession.Contracts.Exceptions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings.Providers;

/// <summary>
/// The service to get proxy settings from last known good configuration.
/// </summary>
public class LastGoodKnownProxySettingsProvider : IProxySettingsProvider
{
    private readonly IFileSystemService _fileSystemService;
    private readonly IJsonSerializer _jsonSerializer;
    private readonly ILogger<LastGoodKnownProxySettingsProvider> _logger;
    private readonly ProxySettingsProviderOptions _providerConfiguration;
    private readonly IProxySettingsProvider _proxySettingsProvider;
    private readonly IWindowsSessionService _windowsSessionService;

    /// <summary>
    /// Initializes a new instance of the <see cref="LastGoodKnownProxySettingsProvider"/> class.
    /// </summary>
    /// <param name="windowsSessionService">The windows session service.</param>
    /// <param name="fileSystemService">The file system service.</param>
    /// <param name="jsonSerializer">The JSON serializer.</param>
    /// <param name="providerConfiguration">the settings provider configuration.</param>
    /// <param name="proxySettingsProvider">The proxy settings provider.</param>
    /// <param name="logger">the logger.</param>
    public LastGoodKnownProxySettingsProvider(IWindowsSessionService windowsSessionService,
        IFileSystemService fileSystemService, IJsonSerializer jsonSerializer,
        IOptions<ProxySettingsProviderOptions> providerConfiguration, IProxySettingsProvider proxySettingsProvider,
        ILogger<LastGoodKnownProxySettingsProvider> logger)
    {
        _windowsSessionService = windowsSessionService;
        _fileSystemService = fileSystemService;
        _jsonSerializer = jsonSerializer;
        _providerConfiguration = providerConfiguration.Value;
        _proxySettingsProvider = proxySettingsProvider;
        _logger = logger ?? NullLogger<LastGoodKnownProxySettingsProvider>.Instance;
    }

    /// <summary>
    /// Gets the last known, good proxy settings.
    /// </summary>
    /// <returns>The proxy settings.</returns>
    public ProxySettingsModel Value
    {
        get
        {
            return GetProxySettings();
        }
    }

    private bool CreateDirectory(string? directoryName)
    {
        if (directoryName == null)
        {
            _logger.LogError("Unable to resolve directory name for '{LastKnownProxySettingsFilepath}'.",
                _providerConfiguration.LastKnownProxySettingsFilepath);

            return false;
        }

        _logger.LogDebug("Creating directory '{Directory}'.", directoryName);

        return _fileSystemService.CreateDirectory(directoryName);
    }

    private ProxySettingsModel GetProxySettings()
    {
        _logger.LogTrace("Use '{LastGoodKnownProxySettingsProvider}' provider.", nameof(LastGoodKnownProxySettingsProvider));

        // User is logged in?
        var isUserSessionActive = IsUserSessionActive();
        if (isUserSessionActive)
        {
            // User is logged in, get proxy settings from collection of proxy setting providers.
            var actualProxySettings = _proxySettingsProvider.Value;

            // Create directory if not exists.
            var directoryName = _fileSystemService.GetDirectoryName(_providerConfiguration.LastKnownProxySettingsFilepath);
            if (_fileSystemService.DirectoryExists(directoryName) || CreateDirectory(directoryName))
            {
                var content = _jsonSerializer.Serialize(actualProxySettings);
                _fileSystemService.WriteAllText(_providerConfiguration.LastKnownProxySettingsFilepath, content);

                _logger.LogDebug("Serialized proxy settings to file '{LastKnownProxySettingsFilepath}'.",
                    _providerConfiguration.LastKnownProxySettingsFilepath);
            }

            _logger.LogDebug("Return proxy settings from proxy settings provider.");
            return actualProxySettings;
        }

        // User is logged out, get last known good proxy settings from file.
        return GetProxySettingsFromFile();
    }

    private ProxySettingsModel GetProxySettingsFromFile()
    {
        try
        {
            var content = _fileSystemService.ReadAllText(_providerConfiguration.LastKnownProxySettingsFilepath);
            var deserializedObject = _jsonSerializer.Deserialize<ProxySettingsModel>(content);

            _logger.LogDebug("Return proxy settings from file '{LastKnownProxySettingsFilepath}'.",
                _providerConfiguration.LastKnownProxySettingsFilepath);
            return deserializedObject ?? new ProxySettingsModel();
        }
        catch (Exception ex) when
            (ex is FileSystemServiceException or ArgumentNullException or SerializationException)
        {
            _logger.LogWarning("Unable to obtain ProxySettings from file '{LastKnownProxySettingsFilepath}'.",
                _providerConfiguration.LastKnownProxySettingsFilepath);
            return new ProxySettingsModel();
        }
    }

    private bool IsUserSessionActive()
    {
        try
        {
            _windowsSessionService.GetSidFromActiveSession();
            _logger.LogTrace("User session is active.");
            return true;
        }
        catch (WindowsSessionServiceException)
        {
            _logger.LogTrace("User session is inactive.");
            return false;
        }
    }
}
