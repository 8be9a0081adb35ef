namespace Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Serialization.Contracts;

/// <summary>
/// Serializes objects to and from XML.
/// </summary>
public interface IXmlSerializer : ISerializer
{
}
