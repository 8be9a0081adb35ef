/*
 * Declares an empty public class with no members or behavior, excluded from code coverage.
 */
using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings;

[ExcludeFromCodeCoverage]
public class DiagnosisPlatformApplicationMediatrEntryPoint { }
