/*
 * Wraps the System.Text.Json serializer as extension methods on strings and objects, and rejects a
 * null input with ArgumentNullException before the library is called.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Serialization.Extensions;

[ExcludeFromCodeCoverage]
public static class JsonExtensions
{
    public static T? DeserializeJson<T>(this string source) where T : class
    {
        // The library call names System.Text.Json.JsonSerializer in full because this library's
        // own JsonSerializer class would otherwise be resolved first.
        return source == null
            ? throw new ArgumentNullException(nameof(source), "String to deserialize cannot be null.")
            : System.Text.Json.JsonSerializer.Deserialize<T>(source);
    }

    public static string SerializeJson<T>(this T source) where T : class
    {
        // The class constraint still allows null references, so the explicit check is needed.
        return source == null
            ? throw new ArgumentNullException(nameof(source), "Object to serialize cannot be null.")
            : System.Text.Json.JsonSerializer.Serialize(source);
    }
}
