namespace Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Serialization.Contracts;

/// <summary>
/// Serializes objects to and from text.
/// </summary>
public interface ISerializer
{
    T? Deserialize<T>(string source) where T : class;

    string Serialize<T>(T source) where T : class;

    StringContent SerializeToStringContent(object input);
}
