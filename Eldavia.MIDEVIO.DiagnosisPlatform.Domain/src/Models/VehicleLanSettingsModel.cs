/*
 * Groups the workshop LAN interface settings, proxy settings and the remote-desktop host name into
 * one immutable record. Changed copies come from with expressions through the protected copy
 * constructor. Each part is nullable and can be set on its own.
 */
using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;

/// <summary>
/// A model representing the workshop network settings - LAN.
/// </summary>
[ExcludeFromCodeCoverage]
public record VehicleLanSettingsModel : IModel
{
    /// <summary>
    /// The Workshop default gateway, DNS and interface settings.
    /// </summary>
    public VehicleNetworkInterfaceSettings? InterfaceSettings { get; init; }

    /// <summary>
    /// The Workshop proxy server settings.
    /// </summary>
    public VehicleNetworkProxySettings? ProxySettings { get; init; }

    /// <summary>
    /// The Workshop Fully Qualified Host Name for the RDS connection. If the router is
    /// not configured as a RDS server, this property will be null.
    /// </summary>
    public string? RdsFullyQualifiedHostName { get; init; }

    /// <summary>
    /// Default constructor.
    /// </summary>
    public VehicleLanSettingsModel()
    {
    }

    /// <summary>
    /// A copy constructor for "non-destructive mutation": https://learn.microsoft.com/en-us/dotnet/csharp/language-reference/builtin-types/record#combining-records.
    /// </summary>
    /// <param name="original">The copy of.</param>
    protected VehicleLanSettingsModel(VehicleLanSettingsModel original)
    {
        // The nested settings objects are copied by reference, so the original and the copy share
        // the same instances. VehicleNetworkInterfaceSettings is itself a record, so equality
        // compares its contents. A property that isn't copied here reads null in every with copy.
        InterfaceSettings = original.InterfaceSettings;
        ProxySettings = original.ProxySettings;
        RdsFullyQualifiedHostName = original.RdsFullyQualifiedHostName;
    }
}
