using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Requests;

/// <summary>
/// Request to update the xentry start key in both the xentry client and the dms
/// </summary>
[ExcludeFromCodeCoverage]
public class UpdateXentryLicenseRequest : IRequest { }
