using Eldavia.MIDEVIO.DiagnosisPlatform.Application.DeviceInformation.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.DeviceInformation.Queries;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using MediatR;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.DeviceInformation.Handlers;

/// <summary>
/// Handles <see cref="GetDeviceInformationQuery"/>.
/// </summary>
public class GetDeviceInformationHandler(IDeviceInformationProvider deviceInformationProvider) : IRequestHandler<GetDeviceInformationQuery, DeviceInformationModel>
{
    private readonly IDeviceInformationProvider _deviceInformationProvider = deviceInformationProvider;

    /// <inheritdoc />
    public async Task<DeviceInformationModel> Handle(GetDeviceInformationQuery request, CancellationToken cancellationToken)
    {
        return await Task.FromResult(_deviceInformationProvider.Value);
    }
}
