/*
 * MediatR handler that answers a LAN settings query by reading the current settings from the
 * injected provider and passing them, with the request's public key, to the encrypter. The
 * encrypter's output is returned as is. All work runs synchronously inside Handle.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Queries;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Services;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using MediatR;
using System.Threading;
using System.Threading.Tasks;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Handlers;

public class GetVehicleLanSettingsHandler : IRequestHandler<GetVehicleLanSettingsQuery, VehicleLanSettingsModel>
{
    private readonly IVehicleLanSettingsEncrypter _vehicleLanSettingsEncrypter;
    private readonly IVehicleLanSettingsProvider _vehicleLanSettingsProvider;

    public GetVehicleLanSettingsHandler(IVehicleLanSettingsProvider vehicleLanSettingsProvider, IVehicleLanSettingsEncrypter vehicleLanSettingsEncrypter)
    {
        _vehicleLanSettingsProvider = vehicleLanSettingsProvider;
        _vehicleLanSettingsEncrypter = vehicleLanSettingsEncrypter;
    }
    public async Task<VehicleLanSettingsModel?> Handle(GetVehicleLanSettingsQuery request, CancellationToken cancellationToken)
    {
        // The provider's Value is read again on every request. handleProxyUsername is left at its
        // default of false.
        VehicleLanSettingsModel? lanSettings = _vehicleLanSettingsEncrypter.EncryptVehicleLanSettingsModel(_vehicleLanSettingsProvider.Value, request.PublicKey);

        // Task.FromResult wraps an already computed value, so the await completes at once.
        return await Task.FromResult(lanSettings);
    }
}
