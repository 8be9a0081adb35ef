using System;
using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts.Exceptions;

/// <summary>
/// The hardware of this device is not the one the start-key library knows.
/// </summary>
[Serializable]
[ExcludeFromCodeCoverage]
public class InvalidHardwareException : StartKeyException
{
    public InvalidHardwareException(string message)
        : base(message)
    {
    }

    public InvalidHardwareException(string message, Exception innerException)
        : base(message, innerException)
    {
    }
}
