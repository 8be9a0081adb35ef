namespace Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Serialization.Contracts;

/// <summary>
/// Serializes objects to and from JSON.
/// </summary>
public interface IJsonSerializer : ISerializer
{
}
