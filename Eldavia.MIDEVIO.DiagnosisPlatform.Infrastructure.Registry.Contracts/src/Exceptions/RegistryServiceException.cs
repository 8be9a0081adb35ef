using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts.Exceptions;

[Serializable]
[ExcludeFromCodeCoverage]
public class RegistryServiceException : Exception
{
    public RegistryServiceException(string message)
        : base(message)
    {
    }

    public RegistryServiceException(string message, Exception innerException)
        : base(message, innerException)
    {
    }
}
