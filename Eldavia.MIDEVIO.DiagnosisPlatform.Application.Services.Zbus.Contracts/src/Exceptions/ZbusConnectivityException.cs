using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Zbus.Contracts.Exceptions;

/// <summary>
/// ZbusConnectivityException is a custom exception class for handling Zbus service connectivity errors.
/// </summary>
[Serializable]
[ExcludeFromCodeCoverage]
public class ZbusConnectivityException : ZbusServiceException
{
	/// <inheritdoc cref="ZbusServiceException()"/>
	public ZbusConnectivityException(string message)
		: base(message)
	{
		// No operation needed
	}

	/// <inheritdoc cref="ZbusServiceException()"/>
	public ZbusConnectivityException(string message, Exception innerException)
		: base(message, innerException)
	{
		// No operation needed
	}

	/// <inheritdoc cref="ZbusServiceException()"/>
	protected ZbusConnectivityException(SerializationInfo info, StreamingContext context)
		: base(info, context)
	{
		// No operation needed
	}
}
