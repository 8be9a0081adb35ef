using System;
using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Wrappers;

/// <summary>
/// Represents a wrapper around <see cref="Convert"/>.
/// </summary>
public interface IConvertGlobals
{
		/// <summary>
		/// Converts the specified value to the specified type.
		/// </summary>
		/// <param name="value">The value</param>
		/// <param name="conversionType">The type to convert the value to</param>
		[return: NotNullIfNotNull(nameof(value))]
		object ChangeType(object value, Type conversionType);
}
