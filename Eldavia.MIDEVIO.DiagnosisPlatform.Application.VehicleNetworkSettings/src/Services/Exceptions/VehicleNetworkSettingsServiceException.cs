using System;
using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Services.Exceptions;

[Serializable]
[ExcludeFromCodeCoverage]
public class VehicleNetworkSettingsServiceException : Exception
{
    public VehicleNetworkSettingsServiceException(string message)
        : base(message)
    {
    }

    public VehicleNetworkSettingsServiceException(string message, Exception innerException)
        : base(message, innerException)
    {
    }
}
