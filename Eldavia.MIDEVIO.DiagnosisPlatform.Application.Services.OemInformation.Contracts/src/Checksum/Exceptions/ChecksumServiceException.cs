/*
 * Declares the exception type that the checksum service contract documents for Validate, with the
 * standard message and inner-exception constructors.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.OemInformation.Contracts.Checksum.Exceptions
{
    [Serializable]
    [ExcludeFromCodeCoverage]
    public class ChecksumServiceException : Exception
    {
        public ChecksumServiceException() { }
        public ChecksumServiceException(string message) : base(message) { }
        public ChecksumServiceException(string message, Exception innerException) : base(message, innerException) { }
        /// <summary>
        /// Lets formatter-based serialization, enabled by the Serializable attribute, rebuild the
        /// exception from stored state.
        /// </summary>
        protected ChecksumServiceException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }
}
