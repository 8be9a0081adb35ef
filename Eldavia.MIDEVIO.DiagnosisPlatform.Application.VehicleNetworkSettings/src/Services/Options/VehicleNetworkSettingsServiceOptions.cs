/*
 * Configuration for the settings service. All three values must be non-null, and MaximumRetries
 * bounds the write-and-verify attempts.
 */
using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Services.Options;

[ExcludeFromCodeCoverage]
public class VehicleNetworkSettingsServiceOptions
{
    public int? MaximumRetries { get; init; }

    public string? VehicleNetworkSettingsDirectory { get; init; }

    public string? VehicleNetworkSettingsFilename { get; init; }
}
