/*
 * Implements IXmlSerializer over the XML extension methods, following the same null rule as the
 * JSON version: a null string yields null. Only InvalidOperationException is translated on read,
 * and only ArgumentNullException on write. Any other exception passes through unwrapped.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Runtime.Serialization;
using System.Text;
using Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Serialization.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Serialization.Extensions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Serialization;

[ExcludeFromCodeCoverage]
public class XmlSerializer : IXmlSerializer
{
    private const string ApplicationString = "application/xml";

    public T? Deserialize<T>(string source) where T : class
    {
        try
        {
            return source == null ? null : source.DeserializeXml<T>();
        }
        catch (InvalidOperationException ex)
        {
            throw new SerializationException("Error while deserializing data.", ex);
        }
    }

    public string Serialize<T>(T source) where T : class
    {
        try
        {
            // A null source reaches SerializeXml, whose ArgumentNullException is wrapped below.
            return source.SerializeXml();
        }
        catch (ArgumentNullException ex)
        {
            throw new SerializationException("Error while serializing data.", ex);
        }
    }

    public StringContent SerializeToStringContent(object input)
    {
        // The text is sent as UTF-8 with an application/xml content type.
        return new StringContent(Serialize(input), Encoding.UTF8, ApplicationString);
    }
}
