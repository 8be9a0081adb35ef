/*
 * Holds the workshop's internet proxy settings as an immutable record, so changed settings are
 * made with a with expression, which runs the protected copy constructor below. Most settings are
 * nullable, so null is a value of its own, apart from false or zero. BypassList starts as an empty
 * array instead of null. Record equality compares BypassList by reference, so two models listing
 * the same sites in separate collections are unequal.
 */
using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;

/// <summary>
/// The workshop internet proxy settings representation.
/// </summary>
[ExcludeFromCodeCoverage]
public record ProxySettingsModel : IModel
{
    /// <summary>
    /// Workshop proxy address.
    /// </summary>
    public string? Address { get; init; }

    /// <summary>
    /// States if the proxy address is detected automatically.
    /// </summary>
    public bool? AutoDetect { get; init; }

    /// <summary>
    /// Sites excluded from the proxy when connecting.
    /// </summary>
    public IReadOnlyCollection<string> BypassList { get; init; } = Array.Empty<string>();

    /// <summary>
    /// Proxy state for local traffic.
    /// </summary>
    public bool? BypassLocal { get; init; }

    /// <summary>
    /// Url for fetching the proxy configuration.
    /// </summary>
    public string? ConfigUrl { get; init; }

    /// <summary>
    /// States if a proxy configuration file is used.
    /// </summary>
    public bool? ConfigUrlEnabled { get; init; }

    /// <summary>
    /// States if the proxy is used.
    /// </summary>
    public bool? Enabled { get; init; }

    /// <summary>
    /// Proxy password. Depends on whether a user needs to authenticate with the proxy to access the internet.
    /// </summary>
    public string? Password { get; init; }

    /// <summary>
    /// The port number of the proxy server.
    /// </summary>
    public int? Port { get; init; }

    /// <summary>
    /// Proxy user name. Depends on whether a user needs to authenticate with the proxy to access the internet.
    /// </summary>
    public string? Username { get; init; }

    /// <summary>
    /// Default constructor.
    /// </summary>
    public ProxySettingsModel()
    {
    }

    /// <summary>
    /// A copy constructor for "non-destructive mutation": https://learn.microsoft.com/en-us/dotnet/csharp/language-reference/builtin-types/record#combining-records.
    /// </summary>
    /// <param name="original">The copy of.</param>
    protected ProxySettingsModel(ProxySettingsModel original)
    {
        // This constructor replaces the one the compiler would generate, so it must assign every
        // property. A property left out here falls back to its initial value in any with copy:
        // BypassList would become an empty array and Port would become null.
        Address = original.Address;
        AutoDetect = original.AutoDetect;
        // The copy gets the same collection instance, not a new list.
        BypassList = original.BypassList;
        BypassLocal = original.BypassLocal;
        ConfigUrl = original.ConfigUrl;
        ConfigUrlEnabled = original.ConfigUrlEnabled;
        Enabled = original.Enabled;
        Password = original.Password;
        Port = original.Port;
        Username = original.Username;
    }
}
