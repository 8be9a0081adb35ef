using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Zbus.Contracts.Exceptions;

/// <summary>
/// ZbusConfigurationException is a custom exception class for handling ZBUS configuration errors.
/// </summary>
[Serializable]
[ExcludeFromCodeCoverage]
public class ZbusConfigurationException : ZbusServiceException
{
	/// <summary>
	/// ZbusConfigurationException class constructor.
	/// This constructor is used to initialize a new (no param),
	/// (message) or (message and inner exception) instance of the ZbusConfigurationException class.
	/// </summary>
	public ZbusConfigurationException()
	{
		// No operation needed
	}

	/// <inheritdoc cref="ZbusConfigurationException()"/>
	public ZbusConfigurationException(string message)
		: base(message)
	{
		// No operation needed
	}

	/// <inheritdoc cref="ZbusConfigurationException()"/>
	public ZbusConfigurationException(string message, Exception innerException)
		: base(message, innerException)
	{
		// No operation needed
	}

	/// <inheritdoc cref="ZbusConfigurationException()"/>
	protected ZbusConfigurationException(SerializationInfo info, StreamingContext context)
		: base(info, context)
	{
		// No operation needed
	}
}
