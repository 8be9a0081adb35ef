/*
 * Runs a license update through the injected provider and reduces the outcome to an integer
 * response code for the MediatR update command.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Commands;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations;
using MediatR;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Handlers;

public class UpdateXentryLicenseHandler : IRequestHandler<UpdateXentryLicenseCommand, int?>
{
    private readonly IXentryLicenseProvider _xentryLicenseProvider;

    public UpdateXentryLicenseHandler(IXentryLicenseProvider xentryLicenseProvider)
    {
        _xentryLicenseProvider = xentryLicenseProvider;
    }

    public async Task<int?> Handle(UpdateXentryLicenseCommand request, CancellationToken cancellationToken)
    {
        // If Update returns null, the null-conditional yields null and the fallback supplies
        // UnknownState as an int, so the result is never null.
        return (int?) (await Task.FromResult(_xentryLicenseProvider.Update()?.XentryLicenseUpdateResponseCode)) ?? (int)XentryLicenseUpdateResponseCode.UnknownState;
    }
}
