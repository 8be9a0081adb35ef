/*
 * Wraps another IVehicleLanSettingsProvider so that each read of Value goes through
 * ICachingService.GetOrAdd, with the inner provider's Value as the factory. The CachingMode.Never,
 * this and 0 arguments are interpreted by the caching service.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Providers.Cached;

public class CachedVehicleLanSettingsProvider(IVehicleLanSettingsProvider vehicleLanSettingsProvider, ICachingService cachingService) : IVehicleLanSettingsProvider
{
    private readonly ICachingService _cachingService = cachingService;
    private readonly IVehicleLanSettingsProvider _vehicleLanSettingsProvider = vehicleLanSettingsProvider;
    public VehicleLanSettingsModel? Value
    {
        get
        {
            return _cachingService.GetOrAdd(() =>
            {
                // The inner provider is queried only when the caching service invokes this
                // factory.
                return _vehicleLanSettingsProvider.Value;
            }, CachingMode.Never, this, 0);
        }
    }
}
