using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Zbus.Contracts.Exceptions;

/// <summary>
/// ZbusServiceException is the abstract base exception class for handling Zbus service errors.
/// </summary>
[Serializable]
[ExcludeFromCodeCoverage]
public abstract class ZbusServiceException : Exception
{
	/// <inheritdoc cref="Exception()"/>
	protected ZbusServiceException()
	{
		// No operation needed
	}

	/// <inheritdoc cref="Exception(string)"/>
	protected ZbusServiceException(string message)
		: base(message)
	{
		// No operation needed
	}

	/// <inheritdoc cref="Exception(string, Exception)"/>
	protected ZbusServiceException(string message, Exception innerException)
		: base(message, innerException)
	{
		// No operation needed
	}

	/// <summary>
	/// ZbusServiceException class constructor.
	/// This constructor is used to initialize a new instance of the ZbusServiceException class
	/// with serialized data.
	/// </summary>
	protected ZbusServiceException(SerializationInfo info, StreamingContext context)
		: base(info, context)
	{
		// No operation needed
	}
}
