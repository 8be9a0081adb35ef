using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Zbus.Contracts.Exceptions;

/// <summary>
/// ZbusSaveException is a custom exception class for handling Zbus service save errors.
/// </summary>
[Serializable]
[ExcludeFromCodeCoverage]
public class ZbusSaveException : ZbusServiceException
{
	/// <inheritdoc cref="ZbusServiceException()"/>
	public ZbusSaveException(string message)
		: base(message)
	{
		// No operation needed
	}

	/// <inheritdoc cref="ZbusServiceException()"/>
	public ZbusSaveException(string message, Exception innerException)
		: base(message, innerException)
	{
		// No operation needed
	}

	/// <inheritdoc cref="ZbusServiceException()"/>
	protected ZbusSaveException(SerializationInfo info, StreamingContext context)
		: base(info, context)
	{
		// No operation needed
	}
}
