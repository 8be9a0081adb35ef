using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Proxy;

/// <summary>
/// MediatR entry point.
/// </summary>
[ExcludeFromCodeCoverage]
public class DiagnosisPlatformApplicationMediatrEntryPoint;
