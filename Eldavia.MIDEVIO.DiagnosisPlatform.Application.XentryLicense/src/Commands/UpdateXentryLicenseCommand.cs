/*
 * Empty MediatR request whose handler answers with a nullable integer.
 */
using MediatR;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Commands;

public class UpdateXentryLicenseCommand : IRequest<int?>
{
    public UpdateXentryLicenseCommand() {}
}
