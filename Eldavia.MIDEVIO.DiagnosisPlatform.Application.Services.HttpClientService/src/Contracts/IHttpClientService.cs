namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.HttpClientService.Contracts;

/// <summary>
/// Creates HTTP clients that use the proxy resolved for the address they will call.
/// </summary>
public interface IHttpClientService
{
    /// <summary>
    /// Creates a new <see cref="HttpClient"/> for the given address; the caller disposes it.
    /// </summary>
    /// <param name="address">The address the client will call.</param>
    HttpClient CreateHttpClientForAddress(string address);
}
