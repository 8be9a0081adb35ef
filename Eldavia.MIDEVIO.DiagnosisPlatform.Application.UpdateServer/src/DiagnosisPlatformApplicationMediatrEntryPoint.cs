using System.Diagnostics.CodeAnalysis;

// Used by assemblyscanner to register all Mediatr request handlers, notification handlers and pipeline behaviors.
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.UpdateServer;

[ExcludeFromCodeCoverage(Justification = "Is used as an entry point for mediatr.")]
public class DiagnosisPlatformApplicationMediatrEntryPoint { }
