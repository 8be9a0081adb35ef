using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.DeviceInformation.Providers;

/// <summary>
/// Provides the country (ISO code) of the device.
/// </summary>
public interface ICountryProvider : IProvider<string?>
{
}
