/*
 * Wraps the framework XmlSerializer as extension methods on strings and objects, reading from and
 * writing to in-memory text. A null input is rejected with ArgumentNullException.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Serialization.Extensions;

[ExcludeFromCodeCoverage]
public static class XmlExtensions
{
    public static T? DeserializeXml<T>(this string source) where T : class
    {
        if (source == null)
        {
            throw new ArgumentNullException(nameof(source), "String to deserialize cannot be null.");
        }

        // The framework serializer is named in full because this library defines its own
        // XmlSerializer class. It is built from the static type T, so the root element must match
        // T.
        System.Xml.Serialization.XmlSerializer xmlSerializer = new(typeof(T));

        using StringReader textReader = new(source);
        // Deserialize returns object, so the result is cast. A root element that does not match T
        // makes the serializer throw InvalidOperationException, which the library's XmlSerializer
        // wrapper catches.
        return (T?)xmlSerializer.Deserialize(textReader);
    }

    public static string SerializeXml<T>(this T source) where T : class
    {
        if (source == null)
        {
            throw new ArgumentNullException(nameof(source), "Object to serialize cannot be null.");
        }

        // The runtime type is used rather than T. A derived object passed through a base-typed
        // variable therefore serializes with its own members and root name.
        System.Xml.Serialization.XmlSerializer xmlSerializer = new(source.GetType());

        using StringWriter textWriter = new();
        xmlSerializer.Serialize(textWriter, source);

        return textWriter.ToString();
    }
}
