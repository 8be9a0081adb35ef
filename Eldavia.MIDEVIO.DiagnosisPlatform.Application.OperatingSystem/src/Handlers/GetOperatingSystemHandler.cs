/*
 * Answers a MediatR GetOperatingSystemQuery by reading the injected operating-system provider's
 * Value once per request. All the work is synchronous. The provider is read before anything is
 * awaited, and the cancellation token is never consulted.
 */
using System.Runtime.Versioning;
using System.Threading;
using System.Threading.Tasks;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.OperatingSystem.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.OperatingSystem.Queries;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using MediatR;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.OperatingSystem.Handlers;

public class GetOperatingSystemHandler : IRequestHandler<GetOperatingSystemQuery, OperatingSystemModel>
{
    private readonly IOperatingSystemProvider _operatingSystemProvider;

    public GetOperatingSystemHandler(IOperatingSystemProvider operatingSystemProvider)
    {
        _operatingSystemProvider = operatingSystemProvider;
    }

    [SupportedOSPlatform("windows")]
    public async Task<OperatingSystemModel> Handle(GetOperatingSystemQuery request, CancellationToken cancellationToken)
    {
        // Task.FromResult wraps a value that is already computed, so the await completes at once.
        // Any exception from the provider is thrown here, before a task exists.
        return await Task.FromResult(_operatingSystemProvider.Value);
    }
}
