using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.DeviceInformation.Providers;

/// <summary>
/// Provides the hardware id of the device.
/// </summary>
public interface IHardwareIdProvider : IProvider<string?>
{
}
