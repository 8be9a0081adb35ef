namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Headers;

/// <summary>
/// The supported proxy header fields
/// </summary>
public static class ProxyHeaderFields
{
    /// <summary>
    /// The HTTP header field name for Proxy URL
    /// </summary>
    public const string Url = "url";
}
