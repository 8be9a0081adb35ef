using System;
using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts.Exceptions;

/// <summary>
/// Base of the failures of the start-key service.
/// </summary>
[Serializable]
[ExcludeFromCodeCoverage]
public class StartKeyException : Exception
{
    public StartKeyException(string message)
        : base(message)
    {
    }

    public StartKeyException(string message, Exception innerException)
        : base(message, innerException)
    {
    }
}
