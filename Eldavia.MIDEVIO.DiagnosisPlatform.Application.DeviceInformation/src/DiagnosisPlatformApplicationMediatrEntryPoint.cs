using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.DeviceInformation;

/// <summary>
/// Entry point for scanning mediatr handlers.
/// </summary>
[ExcludeFromCodeCoverage]
public class DiagnosisPlatformApplicationMediatrEntryPoint { }
