using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Logging;

// provide the entry point for MediatR to find the Mediatr pipeline behaviours
[ExcludeFromCodeCoverage]
public class DiagnosisPlatformApplicationMediatrEntryPoint
{ }
