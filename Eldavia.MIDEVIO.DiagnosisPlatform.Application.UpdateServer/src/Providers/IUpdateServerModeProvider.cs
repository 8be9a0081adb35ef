using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.UpdateServer.Providers;

/// <summary>
/// Provides the mode of the update server.
/// </summary>
public interface IUpdateServerModeProvider : IProvider<UpdateServerMode>
{
}
