using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Providers;

/// <summary>
/// Provides the hardware id of the XENTRY licence.
/// </summary>
public interface IHardwareIdProvider : IProvider<string?>
{
}
