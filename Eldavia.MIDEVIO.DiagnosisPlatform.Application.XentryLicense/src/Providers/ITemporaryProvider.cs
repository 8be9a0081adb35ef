using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Providers;

/// <summary>
/// Provides whether the XENTRY licence is temporary.
/// </summary>
public interface ITemporaryProvider : IProvider<bool?>
{
}
