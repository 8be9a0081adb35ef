/*
 * Opens a logger scope from name/value pairs plus a new GUID keyed as the scope name followed by
 * ".Scope", so entries logged inside one scope share that id.
 */
using Microsoft.Extensions.Logging;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Logging.Extensions;

public static class LoggerExtensions
{
    public static IDisposable BeginNamedScope(this ILogger logger, string scopeName, params (string PropertyName, object PropertyValue)[] properties)
    {
        // Repeated property names make ToDictionary throw ArgumentException, and a property
        // already named like the scope key is overwritten by the GUID below.
        var prepResult = properties.ToDictionary(p => p.PropertyName, p => p.PropertyValue);
        prepResult[scopeName + ".Scope"] = Guid.NewGuid();
        return logger.BeginScope(prepResult);
    }
}
