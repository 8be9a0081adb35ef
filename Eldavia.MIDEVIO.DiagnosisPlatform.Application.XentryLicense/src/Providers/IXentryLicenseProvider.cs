/*
 * License model provider that can also run an update and return its update model.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Providers;

public interface IXentryLicenseProvider : Shared.Contracts.IProvider<XentryLicenseModel>
{
    XentryLicenseUpdateModel Update();
}
