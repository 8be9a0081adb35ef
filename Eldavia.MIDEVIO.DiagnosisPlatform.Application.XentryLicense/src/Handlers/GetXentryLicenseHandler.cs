/*
 * Answers the MediatR license query by returning the current Value of the injected license
 * provider, with no further processing.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Queries;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using MediatR;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Handlers;

public class GetXentryLicenseHandler : IRequestHandler<GetXentryLicenseQuery, XentryLicenseModel>
{
    private readonly IXentryLicenseProvider _xentryLicenseProvider;

    public GetXentryLicenseHandler(IXentryLicenseProvider xentryLicenseProvider)
    {
        _xentryLicenseProvider = xentryLicenseProvider;
    }

    public async Task<XentryLicenseModel> Handle(GetXentryLicenseQuery request, CancellationToken cancellationToken)
    {
        // Value is read synchronously, and Task.FromResult only wraps it so the awaited result
        // fits the asynchronous handler signature.
        return await Task.FromResult(_xentryLicenseProvider.Value);
    }
}
