/*
 * Empty class without members, usable as a type handle for this assembly.
 */
using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation;

[ExcludeFromCodeCoverage]
public class DiagnosisPlatformApplicationMediatrEntryPoint;
