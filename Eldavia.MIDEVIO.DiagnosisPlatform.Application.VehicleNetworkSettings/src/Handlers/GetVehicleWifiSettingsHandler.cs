using Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Queries;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Services;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using MediatR;
using System.Threading;
using System.Threading.Tasks;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Handlers;

public class GetVehicleWifiSettingsHandler : IRequestHandler<GetVehicleWifiSettingsQuery, VehicleWifiSettingsModel>
{
    private readonly IVehicleWifiSettingsEncrypter _vehicleWifiSettingsEncrypter;
    private readonly IVehicleWifiSettingsProvider _vehicleWifiSettingsProvider;

    public GetVehicleWifiSettingsHandler(IVehicleWifiSettingsProvider vehicleWifiSettingsProvider, IVehicleWifiSettingsEncrypter vehicleWifiSettingsEncrypter)
    {
        _vehicleWifiSettingsProvider = vehicleWifiSettingsProvider;
        _vehicleWifiSettingsEncrypter = vehicleWifiSettingsEncrypter;
    }
    public async Task<VehicleWifiSettingsModel?> Handle(GetVehicleWifiSettingsQuery request, CancellationToken cancellationToken)
    {
        VehicleWifiSettingsModel? wifiSettings = _vehicleWifiSettingsEncrypter.EncryptVehicleWifiSettingsModel(_vehicleWifiSettingsProvider.Value, request.PublicKey);

        return await Task.FromResult(wifiSettings);
    }
}
