/*
 * Holds the string values placed in the requestType query parameter of requests sent to the
 * server.
 */
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Zbus.Objects;

internal static class RequestTypeConstants
{
    internal static readonly string ConfirmAuthorization = "confirmAuthorization";
    internal static readonly string DetermineAuthorization = "determineAuthorization";
}
