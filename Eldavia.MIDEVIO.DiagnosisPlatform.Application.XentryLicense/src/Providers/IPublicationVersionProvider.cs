using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Providers;

/// <summary>
/// Provides the publication version of the XENTRY licence.
/// </summary>
public interface IPublicationVersionProvider : IProvider<int?>
{
}
