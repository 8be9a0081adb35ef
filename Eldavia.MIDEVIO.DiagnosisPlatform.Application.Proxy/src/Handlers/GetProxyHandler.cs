/*
 * MediatR handler that answers GetProxyQuery by passing its Url to IProxyProvider and returning
 * the resolved ProxyModel.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Proxy.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Proxy.Queries;
using MediatR;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Proxy.Handlers;

public class GetProxyHandler : IRequestHandler<GetProxyQuery, ProxyModel>
{
	private readonly IProxyProvider _proxyProvider;

	public GetProxyHandler(IProxyProvider proxyProvider)
	{
		_proxyProvider = proxyProvider;
	}

	public async Task<ProxyModel> Handle(GetProxyQuery request, CancellationToken cancellationToken)
	{
		// Resolution runs synchronously on the calling thread, including any PAC lookup, before
		// the completed task is returned.
		return await Task.FromResult(_proxyProvider.ResolveProxyForUrl(request.Url));
	}
}
