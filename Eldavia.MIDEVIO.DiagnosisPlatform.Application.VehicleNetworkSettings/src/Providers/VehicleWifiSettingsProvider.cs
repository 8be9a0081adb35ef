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
/// Provides the vehicle Wi-Fi settings read from the vehicle network settings.
/// </summary>
public class VehicleWifiSettingsProvider : IVehicleWifiSettingsProvider
{
    private readonly ILogger<VehicleWifiSettingsProvider> _logger;
    private readonly IVehicleNetworkSettingsService _vehicleNetworkSettingsService;
    public VehicleWifiSettingsProvider(IVehicleNetworkSettingsService vehicleNetworkSettingsService, ILogger<VehicleWifiSettingsProvider>? logger)
    {
        _vehicleNetworkSettingsService = vehicleNetworkSettingsService;
        _logger = logger ?? NullLogger<VehicleWifiSettingsProvider>.Instance;
    }

    public VehicleWifiSettingsModel? Value
    {
        get
        {
            VehicleWifiSettingsModel? vehicleWifiSettings = GetVehicleWifiSettings();
            _logger.LogDebug("{Provider} returns vehicle wifi settings {VehicleWifiSettings}", nameof(VehicleWifiSettingsProvider), vehicleWifiSettings);
            return vehicleWifiSettings;
        }
    }
    private VehicleWifiSettingsModel? GetVehicleWifiSettings()
    {
        try
        {
            NetworkSettings networkSettings = _vehicleNetworkSettingsService.GetVehicleNetworkSettings();
            return MapSettingsToModel(networkSettings);
        }
        catch (Exception ex) when (ex is NotConfiguredException or VehicleNetworkSettingsServiceException)
        {
            _logger.LogWarning(ex, "Unable to get vehicle wifi settings.");
            return null;
        }
    }

    private VehicleWifiSettingsModel MapSettingsToModel(NetworkSettings networkSettings)
    {
        TypeAdapterConfig? typeAdapterConfig = new TypeAdapterConfig();
        typeAdapterConfig.NewConfig<NetworkSettings, VehicleWifiSettingsModel>()
            .Map(dest => dest.Authentication, src => src.WifiSettings.Authentication)
            .Map(dest => dest.Encryption, src => src.WifiSettings.Encryption)
            .Map(dest => dest.InterfaceSettings, src => src.WifiSettings.InterfaceSettings)
            .Map(dest => dest.Password, src => src.WifiSettings.Password)
            .Map(dest => dest.ProxySettings, src => src.WifiSettings.ProxySettings)
            .Map(dest => dest.RdsFullyQualifiedHostName, src => src.WifiSettings.RdsFullyQualifiedHostName)
            .Map(dest => dest.Ssid, src => src.WifiSettings.Ssid);
        return networkSettings.Adapt<VehicleWifiSettingsModel>(typeAdapterConfig);
    }
}
