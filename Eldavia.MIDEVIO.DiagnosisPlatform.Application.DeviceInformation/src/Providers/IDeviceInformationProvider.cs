using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.DeviceInformation.Providers;

/// <summary>
/// Provides the device information.
/// </summary>
public interface IDeviceInformationProvider : IProvider<DeviceInformationModel>
{
}
