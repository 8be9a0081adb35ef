/*
 * Implements IJsonSerializer on top of the JSON extension methods and turns the caught library
 * exceptions into SerializationException, so callers handle one exception type. A null string
 * deserializes to null. A null object to serialize surfaces as SerializationException wrapping the
 * extension's ArgumentNullException.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Runtime.Serialization;
using System.Text;
using System.Text.Json;
using Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Serialization.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Serialization.Extensions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Serialization;

[ExcludeFromCodeCoverage]
public class JsonSerializer : IJsonSerializer
{
    private const string ApplicationString = "application/json";

    public T? Deserialize<T>(string source) where T : class
    {
        try
        {
            // The null check here means the extension's own null guard is never reached on the
            // read path.
            return source == null ? null : source.DeserializeJson<T>();
        }
        catch (JsonException ex)
        {
            throw new SerializationException("Error while deserializing data.", ex);
        }
        catch (NotSupportedException ex)
        {
            throw new SerializationException("Error while deserializing data.", ex);
        }
    }

    public string Serialize<T>(T source) where T : class
    {
        try
        {
            return source.SerializeJson();
        }
        catch (ArgumentNullException ex)
        {
            throw new SerializationException("Error while serializing data.", ex);
        }
        catch (NotSupportedException ex)
        {
            throw new SerializationException("Error while serializing data.", ex);
        }
    }

    public StringContent SerializeToStringContent(object input)
    {
        // T is inferred as object here. The text is sent as UTF-8 with an application/json content
        // type.
        return new StringContent(Serialize(input), Encoding.UTF8, ApplicationString);
    }
}
