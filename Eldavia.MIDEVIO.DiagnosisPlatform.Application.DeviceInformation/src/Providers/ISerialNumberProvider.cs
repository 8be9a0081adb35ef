using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.DeviceInformation.Providers;

/// <summary>
/// Provides the serial number of the device.
/// </summary>
public interface ISerialNumberProvider : IProvider<string?>
{
}
