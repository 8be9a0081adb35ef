/*
 * Reads the vehicle's network settings through IVehicleNetworkSettingsService and projects their
 * LAN part onto VehicleLanSettingsModel with Mapster. Each read of Value queries the service
 * again, logs the result at debug level and returns it. The two expected failure types,
 * not-configured and service errors, are logged as warnings and turn into a null result. Any other
 * exception propagates to the caller.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Services;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Services.Exceptions;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Services.Objects;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Mapster;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using System;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Providers;

/// <summary>
/// Provides the vehicle LAN settings read from the vehicle network settings.
/// </summary>
public class VehicleLanSettingsProvider : IVehicleLanSettingsProvider
{
    private readonly ILogger<VehicleLanSettingsProvider> _logger;
    private readonly IVehicleNetworkSettingsService _vehicleNetworkSettingsService;
    public VehicleLanSettingsProvider(IVehicleNetworkSettingsService vehicleNetworkSettingsService, ILogger<VehicleLanSettingsProvider>? logger)
    {
        _vehicleNetworkSettingsService = vehicleNetworkSettingsService;
        _logger = logger ?? NullLogger<VehicleLanSettingsProvider>.Instance;
    }

    public VehicleLanSettingsModel? Value
    {
        get
        {
            VehicleLanSettingsModel? vehicleLanSettings = GetVehicleLanSettings();
            // The whole model, or null after a handled failure, is passed to the logger as a
            // structured value.
            _logger.LogDebug("{Provider} returns vehicle lan settings {VehicleLanSettings}", nameof(VehicleLanSettingsProvider), vehicleLanSettings);
            return vehicleLanSettings;
        }
    }
    private VehicleLanSettingsModel? GetVehicleLanSettings()
    {
        // The when filter catches only NotConfiguredException and
        // VehicleNetworkSettingsServiceException. Every other exception passes through untouched,
        // including any thrown during mapping.
        try
        {
            NetworkSettings networkSettings = _vehicleNetworkSettingsService.GetVehicleNetworkSettings();
            return MapSettingsToModel(networkSettings);
        }
        catch (Exception ex) when (ex is NotConfiguredException or VehicleNetworkSettingsServiceException)
        {
            _logger.LogWarning(ex, "Unable to get vehicle lan settings.");
            return null;
        }
    }

    private VehicleLanSettingsModel MapSettingsToModel(NetworkSettings networkSettings)
    {
        // A new TypeAdapterConfig is built on every call instead of using Mapster's global config,
        // so these mappings apply only to this conversion.
        TypeAdapterConfig? typeAdapterConfig = new TypeAdapterConfig();
        // These three members sit under LanSettings in the source, so they are mapped explicitly.
        // Any other members are matched by Mapster's default same-name rules.
        typeAdapterConfig.NewConfig<NetworkSettings, VehicleLanSettingsModel>()
            .Map(dest => dest.InterfaceSettings, src => src.LanSettings.InterfaceSettings)
            .Map(dest => dest.ProxySettings, src => src.LanSettings.ProxySettings)
            .Map(dest => dest.RdsFullyQualifiedHostName, src => src.LanSettings.RdsFullyQualifiedHostName);
        return networkSettings.Adapt<VehicleLanSettingsModel>(typeAdapterConfig);
    }
}
