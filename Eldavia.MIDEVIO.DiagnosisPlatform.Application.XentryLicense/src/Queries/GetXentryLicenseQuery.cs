/*
 * Empty MediatR request that declares XentryLicenseModel as the response its handler returns.
 */
using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using MediatR;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Queries;

[ExcludeFromCodeCoverage]
public class GetXentryLicenseQuery : IRequest<XentryLicenseModel>;
