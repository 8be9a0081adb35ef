using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings;

[ExcludeFromCodeCoverage]
public class DiagnosisPlatformApplicationMediatrEntryPoint
{
}
