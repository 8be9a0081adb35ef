using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Zbus.Contracts.Exceptions;

/// <summary>
/// ZbusRequestException is a custom exception class for handling Zbus service request errors.
/// </summary>
[Serializable]
[ExcludeFromCodeCoverage]
public class ZbusRequestException : ZbusServiceException
{
	/// <inheritdoc cref="ZbusServiceException()"/>
	public ZbusRequestException(string message)
		: base(message)
	{
		// No operation needed
	}

	/// <inheritdoc cref="ZbusServiceException()"/>
	public ZbusRequestException(string message, Exception innerException)
		: base(message, innerException)
	{
		// No operation needed
	}

	/// <inheritdoc cref="ZbusServiceException()"/>
	protected ZbusRequestException(SerializationInfo info, StreamingContext context)
		: base(info, context)
	{
		// No operation needed
	}
}
