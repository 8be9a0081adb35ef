using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.DeviceInformation.Providers;

/// <summary>
/// Provides the system (machine) name of the device.
/// </summary>
public interface INameProvider : IProvider<string?>
{
}
