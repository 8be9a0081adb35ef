/*
 * Looks up a value in a JSON text by following a dot-separated property path from the root, one
 * object property per segment. A JSON string comes back as plain text and any other value as raw
 * JSON. A missing segment or null input gives null, and parse or navigation errors are wrapped in
 * FileSystemServiceException.
 */
using System;
using System.Linq;
using System.Text.Json;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem.Contracts.Exceptions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem
{
    public class JsonParser : IJsonParser
    {
        private readonly ILogger<JsonParser> _logger;

        public JsonParser(ILogger<JsonParser> logger)
        {
            _logger = logger ?? NullLogger<JsonParser>.Instance;
        }

        public string GetValueFromPath(string jsonString, string jsonPath)
        {
            if (jsonString is null || jsonPath is null) return null;

            try
            {
                using var jsonDocument =
                    JsonDocument.Parse(jsonString);
                var root = jsonDocument.RootElement;
                // Segments must match property names exactly. Arrays cannot be indexed, and
                // stepping into a non-object element makes TryGetProperty throw
                // InvalidOperationException, which is wrapped below.
                var paths = jsonPath.Split('.', StringSplitOptions.None);
                var current = root;
                foreach (var path in paths)
                    if (current.TryGetProperty(path, out var element))
                    {
                        current = element;
                    }
                    else
                    {
                        _logger.LogTrace("JSON path '{JsonPath}' was not found.", jsonPath);
                        return null;
                    }

                // For {"a":{"b":1}}, path "a.b" returns "1" and path "a" returns the object's raw
                // text. Both become strings before the document is disposed.
                return current.ValueKind == JsonValueKind.String
                    ? current.GetString()
                    : current.GetRawText();
            }
            catch (Exception e) when (e is JsonException or ArgumentException or InvalidOperationException
                                          or ObjectDisposedException)
            {
                throw new FileSystemServiceException($"Error while getting value from json path '{jsonPath}'.", e);
            }
        }
    }
}
