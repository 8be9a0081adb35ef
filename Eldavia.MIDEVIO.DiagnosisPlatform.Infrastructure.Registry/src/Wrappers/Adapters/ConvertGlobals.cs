using System;
using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Wrappers.Adapters;

/// <inheritdoc />
/// <remarks>
/// A reference implementation of the <see cref="IConvertGlobals"/> interface.
/// This implementation is just a wrapper on the <see cref="Convert"/> class.
/// </remarks>
[ExcludeFromCodeCoverage(Justification = "This is just an overload of convert functions.")]
public class ConvertGlobals : IConvertGlobals
{
		/// <inheritdoc />
		[return: NotNullIfNotNull(nameof(value))]
		public object ChangeType(object value, Type conversionType)
		{
				return Convert.ChangeType(value, conversionType);
		}
}
