/*
 * Contract for running a license update and returning its update model.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Updaters;

public interface IXentryLicenseUpdater
{
    XentryLicenseUpdateModel Update();
}
