using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Product.Providers
{
    /// <summary>
    /// Provider of the basis setup status.
    /// </summary>
    public interface IBasisSetupProvider : IProvider<bool?>
    {
    }
}
