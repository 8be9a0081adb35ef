/*
 * Constructors hand the message, and optionally the causing exception, straight to the base
 * Exception; the type adds no fields or behaviour of its own.
 */
using System;
using System.Runtime.Serialization;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession.Native.Exceptions
{
    [Serializable]
    internal class WindowsSessionLibraryException : Exception
    {
        public WindowsSessionLibraryException(string message) : base(message)
        {
        }

        public WindowsSessionLibraryException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Rebuilds the exception from serialized data; the base constructor restores all of its
        /// state, since the class declares none.
        /// </summary>
        protected WindowsSessionLibraryException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
