/*
 * Carries a failed lookup of the active session's user identifier, with the standard constructors
 * so callers can attach a message and wrap the underlying cause.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession.Contracts.Exceptions
{
    [Serializable]
    [ExcludeFromCodeCoverage]
    public class WindowsSessionServiceException : Exception
    {
        public WindowsSessionServiceException()
        {
        }

        public WindowsSessionServiceException(string message)
            : base(message)
        {
        }

        public WindowsSessionServiceException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Rebuilds the exception from serialized data. The base constructor restores its message
        /// and inner exception.
        /// </summary>
        protected WindowsSessionServiceException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
