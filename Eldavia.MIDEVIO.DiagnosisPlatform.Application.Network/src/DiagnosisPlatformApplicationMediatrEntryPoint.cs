/*
 * Declares an empty public class with no members, excluded from code coverage.
 */
using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Network;

[ExcludeFromCodeCoverage]
public class DiagnosisPlatformApplicationMediatrEntryPoint
{
}
