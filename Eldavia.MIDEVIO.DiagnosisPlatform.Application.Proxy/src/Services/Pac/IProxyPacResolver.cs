/*
 * Contract for evaluating a PAC script for an absolute URI; it is disposable.
 */
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Proxy.Services.Pac;

public interface IProxyPacResolver : System.IDisposable
{
	string GetProxyForUrl(string absoluteUri, string autoConfigUrl);
}
