/*
 * Answers a MediatR GetProxySettingsQuery by returning the injected IProxySettingsProvider's
 * current Value; the query's own contents are never read.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings.Queries;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using MediatR;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings.Handlers
{
    public class GetProxySettingsHandler : IRequestHandler<GetProxySettingsQuery, ProxySettingsModel>
    {
        private readonly IProxySettingsProvider _proxySettingsProvider;

        public GetProxySettingsHandler(IProxySettingsProvider proxySettingsProvider)
        {
            _proxySettingsProvider = proxySettingsProvider;
        }

        /// <summary>
        /// Value is read synchronously and wrapped in an already completed task, so the
        /// cancellation token is ignored and any exception thrown by the provider surfaces when the
        /// returned task is awaited.
        /// </summary>
        public async Task<ProxySettingsModel> Handle(GetProxySettingsQuery request, CancellationToken cancellationToken)
            => await Task.FromResult(_proxySettingsProvider.Value);
    }
}
