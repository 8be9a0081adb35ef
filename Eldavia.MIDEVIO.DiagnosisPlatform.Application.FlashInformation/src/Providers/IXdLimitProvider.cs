using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.FlashInformation.Providers;

/// <summary>
/// Provider of the Xentry Diagnosis (XD) flash limit.
/// </summary>
public interface IXdLimitProvider : IProvider<int?>
{
}
