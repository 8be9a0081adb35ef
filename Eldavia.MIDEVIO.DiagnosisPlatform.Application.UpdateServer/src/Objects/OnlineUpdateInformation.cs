/*
 * Mutable settings carrier whose three properties are nullable and stay null until assigned.
 */
using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.UpdateServer.Objects;

[ExcludeFromCodeCoverage]
public class OnlineUpdateInformation
{
  public bool? IsEnabled { get; set; }

  public string? ServerUrl { get; set; }

  public bool? UsbMode { get; set; }
}
