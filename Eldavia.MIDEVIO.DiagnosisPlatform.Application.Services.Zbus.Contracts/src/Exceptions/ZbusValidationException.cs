using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Zbus.Contracts.Exceptions;

/// <summary>
/// ZbusValidationException is a custom exception class for handling Zbus service validation errors.
/// </summary>
[Serializable]
[ExcludeFromCodeCoverage]
public class ZbusValidationException : ZbusServiceException
{
	/// <inheritdoc cref="ZbusServiceException()"/>
	public ZbusValidationException(string message)
		: base(message)
	{
		// No operation needed
	}

	/// <inheritdoc cref="ZbusServiceException()"/>
	public ZbusValidationException(string message, Exception innerException)
		: base(message, innerException)
	{
		// No operation needed
	}

	/// <inheritdoc cref="ZbusServiceException()"/>
	protected ZbusValidationException(SerializationInfo info, StreamingContext context)
		: base(info, context)
	{
		// No operation needed
	}
}
