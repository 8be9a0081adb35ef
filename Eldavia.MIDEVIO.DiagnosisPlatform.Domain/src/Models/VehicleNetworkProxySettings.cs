using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;

/// <summary>
/// The Vehicle Network Proxy Settings model class.
/// </summary>
[ExcludeFromCodeCoverage]
public record VehicleNetworkProxySettings
{
    /// <summary>
    /// Gets full qualified host name.
    /// </summary>
    public string FullyQualifiedHostName { get; init; }
    /// <summary>
    /// Gets password.
    /// </summary>
    public string Password { get; init; }
    /// <summary>
    /// Gets port.
    /// </summary>
    public int? Port { get; init; }
    /// <summary>
    /// Gets user.
    /// </summary>
    public string User { get; init; }
}
