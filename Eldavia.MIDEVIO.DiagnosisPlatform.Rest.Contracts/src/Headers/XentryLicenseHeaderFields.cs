namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Headers;

/// <summary>
/// The supported xentry license header fields
/// </summary>
public static class XentryLicenseHeaderFields
{
    /// <summary>
    /// The HTTP header field name of the license, which was successfully retrieved from Xentry License server
    /// </summary>
    public const string LicenseServerUpdate = "license-server-update";

    /// <summary>
    /// The HTTP header field name for setting the outcome of the Xentry start key update
    /// </summary>
    public const string UpdateResult = "update-result";
}
