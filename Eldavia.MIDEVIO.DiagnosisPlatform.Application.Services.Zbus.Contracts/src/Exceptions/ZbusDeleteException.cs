using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Zbus.Contracts.Exceptions;

/// <summary>
/// ZbusDeleteException is a custom exception class for handling Zbus service delete errors.
/// </summary>
[Serializable]
[ExcludeFromCodeCoverage]
public class ZbusDeleteException : ZbusServiceException
{
	/// <inheritdoc cref="ZbusServiceException()"/>
	public ZbusDeleteException(string message)
		: base(message)
	{
		// No operation needed
	}

	/// <inheritdoc cref="ZbusServiceException()"/>
	public ZbusDeleteException(string message, Exception innerException)
		: base(message, innerException)
	{
		// No operation needed
	}

	/// <inheritdoc cref="ZbusServiceException()"/>
	protected ZbusDeleteException(SerializationInfo info, StreamingContext context)
		: base(info, context)
	{
		// No operation needed
	}
}
