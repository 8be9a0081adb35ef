namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Requests;

/// <summary>
/// Marks the requests of the REST API.
/// </summary>
public interface IRequest
{
}
