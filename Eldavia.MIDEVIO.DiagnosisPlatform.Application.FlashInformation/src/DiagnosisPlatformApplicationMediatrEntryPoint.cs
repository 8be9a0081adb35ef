/*
 * Declares an empty class with no members, excluded from code coverage.
 */
using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.FlashInformation;

[ExcludeFromCodeCoverage]
public class DiagnosisPlatformApplicationMediatrEntryPoint;
