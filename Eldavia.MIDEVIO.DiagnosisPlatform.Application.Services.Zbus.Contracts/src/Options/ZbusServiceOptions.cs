using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Zbus.Contracts.Options;

/// <summary>
/// ZbusServiceOptions holds the settings of the ZBUS service.
/// </summary>
[ExcludeFromCodeCoverage]
public class ZbusServiceOptions
{
	/// <summary>
	/// Gets or sets the URL of the ZBUS server.
	/// </summary>
	public string? ServerUrl { get; set; }
}
