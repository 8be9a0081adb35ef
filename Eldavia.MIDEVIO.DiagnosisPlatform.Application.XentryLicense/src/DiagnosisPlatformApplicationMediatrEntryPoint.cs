using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense;

/// <summary>
///     Entrypoint for MediatR Source Generator
/// </summary>
[ExcludeFromCodeCoverage]
public class DiagnosisPlatformApplicationMediatrEntryPoint;
