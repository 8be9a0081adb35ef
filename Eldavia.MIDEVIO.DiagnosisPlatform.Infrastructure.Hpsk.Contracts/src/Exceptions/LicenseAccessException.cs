using System;
using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts.Exceptions;

/// <summary>
/// The start-key library can not be reached, so no licence can be used.
/// </summary>
[Serializable]
[ExcludeFromCodeCoverage]
public class LicenseAccessException : InvalidLicenseException
{
    public LicenseAccessException(string message)
        : base(message)
    {
    }

    public LicenseAccessException(string message, Exception innerException)
        : base(message, innerException)
    {
    }
}
