using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using MediatR;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Queries;

[ExcludeFromCodeCoverage]
public class GetVehicleWifiSettingsQuery : IRequest<VehicleWifiSettingsModel>
{
    /// <summary>
    /// The caller's public key (PEM) the passwords are encrypted with.
    /// </summary>
    public string PublicKey { get; init; } = default!;
}
