namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses;

/// <summary>
/// Marks the responses of the REST API.
/// </summary>
public interface IResponse
{
}
