using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.DeviceInformation.Providers;

/// <summary>
/// Provides the default language of the device.
/// </summary>
public interface ILanguageProvider : IProvider<string?>
{
}
