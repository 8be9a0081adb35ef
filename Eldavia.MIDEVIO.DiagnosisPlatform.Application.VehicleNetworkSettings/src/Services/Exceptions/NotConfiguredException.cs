using System;
using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Services.Exceptions;

[Serializable]
[ExcludeFromCodeCoverage]
public class NotConfiguredException : Exception
{
    public NotConfiguredException(string message)
        : base(message)
    {
    }

    public NotConfiguredException(string message, Exception innerException)
        : base(message, innerException)
    {
    }
}
