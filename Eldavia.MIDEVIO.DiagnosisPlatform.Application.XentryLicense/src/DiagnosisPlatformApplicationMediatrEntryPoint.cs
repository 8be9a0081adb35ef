using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense;

/// <summary>
///     Entry point MediatR scans this assembly from to register its request handlers.
/// </summary>
[ExcludeFromCodeCoverage]
public class DiagnosisPlatformApplicationMediatrEntryPoint;
