/*
 * Holds the path of the configuration file that the mode and address providers read.
 */
using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.UpdateServer.Options;

[ExcludeFromCodeCoverage(Justification = "Options only")]
public class UpdateServerProviderOptions
{
  public string? UpdateServerConfigurationFile { get; init; }
}
