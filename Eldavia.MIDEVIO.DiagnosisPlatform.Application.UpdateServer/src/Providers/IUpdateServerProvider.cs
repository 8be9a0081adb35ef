using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.UpdateServer.Providers;

/// <summary>
/// Provides the update server settings.
/// </summary>
public interface IUpdateServerProvider : IProvider<UpdateServerModel?>
{
}
