/*
 * Contract that supplies the host names of time servers.
 */
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Network.Services;

public interface ITimeServerAddressService
{
    IEnumerable<string> GetTimeServers();
}
