namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Headers;

/// <summary>
/// The supported vehicle network settings header fields
/// </summary>
public static class VehicleNetworkSettingsHeaderFields
{
    /// <summary>
    /// The HTTP header field name for the public key
    /// </summary>
    public const string PublicKey = "public-key";
}
