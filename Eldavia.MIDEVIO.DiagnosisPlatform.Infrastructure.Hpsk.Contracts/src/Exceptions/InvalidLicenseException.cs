using System;
using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts.Exceptions;

/// <summary>
/// No usable licence: missing, unreadable, expired or otherwise rejected by the start-key library.
/// </summary>
[Serializable]
[ExcludeFromCodeCoverage]
public class InvalidLicenseException : StartKeyException
{
    public InvalidLicenseException(string message)
        : base(message)
    {
    }

    public InvalidLicenseException(string message, Exception innerException)
        : base(message, innerException)
    {
    }
}
