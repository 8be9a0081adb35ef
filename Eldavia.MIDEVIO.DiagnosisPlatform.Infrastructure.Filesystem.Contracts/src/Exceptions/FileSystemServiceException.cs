using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem.Contracts.Exceptions
{
    [Serializable]
    [ExcludeFromCodeCoverage]
    public class FileSystemServiceException : Exception
    {
        public FileSystemServiceException(string message)
            : base(message)
        {
        }

        public FileSystemServiceException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
