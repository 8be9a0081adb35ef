using System.Globalization;
using System.Runtime.Versioning;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Thinktecture;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.DeviceInformation.Providers;

/// <inheritdoc />
public class LanguageProvider : ILanguageProvider
{
    /// <summary>
    /// The default (fall-back) language
    /// </summary>
    private static readonly string _fallbackLanguageEnglish = "en";

    /// <summary>
    /// String for the registry value of default language.
    /// </summary>
    private static readonly string _defaultLanguageRegistryValueString = @"HKLM\SYSTEM\CurrentControlSet\Control\Nls\Language:Default";

    /// <summary>
    /// Integer for the hex base value.
    /// </summary>
    private static readonly int _hexBaseValue = 16;

    /// <summary>
    /// The convert.
    /// </summary>
    private readonly IConvert _convert;

    /// <summary>
    /// The logger.
    /// </summary>
    private readonly ILogger<LanguageProvider> _logger;

    /// <summary>
    /// The registry service.
    /// </summary>
    private readonly IRegistryService _registryService;

    /// <summary>
    /// Initializes a new instance of the <see cref="LanguageProvider"/> class.
    /// </summary>
    /// <param name="registryService">The registry service.</param>
    /// <param name="convert">The convert.</param>
    /// <param name="logger">The logger.</param>
    public LanguageProvider(
        IRegistryService registryService,
        IConvert convert,
        ILogger<LanguageProvider> logger)
    {
        _registryService = registryService;
        _convert = convert;
        _logger = logger ?? NullLogger<LanguageProvider>.Instance;
    }

    /// <summary>
    /// Returns the two letter ISO language code e.g. "en", "de", "it".
    /// </summary>
    [SupportedOSPlatform("windows")]
    public string? Value
    {
        get
        {
            var defaultLanguage = GetDefaultLanguageFromRegistry();

            _logger.LogDebug("{Provider} return default language {DefaultLanguage}", nameof(LanguageProvider), defaultLanguage);

            return defaultLanguage;
        }
    }

    /// <summary>
    /// Gets the default language code from registry.
    /// "HKLM\SYSTEM\CurrentControlSet\Control\Nls\Language:Default".
    /// </summary>
    /// <returns>
    /// The two letter ISO language (for example "en").
    /// </returns>
    [SupportedOSPlatform("windows")]
    private string GetDefaultLanguageFromRegistry()
    {
        try
        {
            // "HKLM\SYSTEM\CurrentControlSet\Control\Nls\Language:Default"
            var registryValueDefaultLanguage = _registryService.GetValueFromRegistryKey<string>(_defaultLanguageRegistryValueString);

            // registry value is stored as hex string
            var defaultLanguageLcid = _convert.ToInt32(registryValueDefaultLanguage, _hexBaseValue);
            _logger.LogTrace(
                "Value of {RegistryValue} is {DefaultLanguageLcid}",
                _defaultLanguageRegistryValueString,
                defaultLanguageLcid);

            return new CultureInfo(defaultLanguageLcid).TwoLetterISOLanguageName;
        }
        catch (Exception exception) when(exception is ArgumentException or FormatException or OverflowException or CultureNotFoundException)
        {
            _logger.LogError(exception, "Error while reading language");
            return _fallbackLanguageEnglish;
        }
    }
}
