/*
 * Returns the documentation sample for the result of a licence update, which consists of a single
 * ZbusExitCode value.
 */
using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Enumerations;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses;
using Swashbuckle.AspNetCore.Filters;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.SwaggerExamples.Responses
{
    [ExcludeFromCodeCoverage]
    public class UpdateXentryLicenseResponseExample : IExamplesProvider<UpdateXentryLicenseResponse>
    {
        public UpdateXentryLicenseResponse GetExamples()
        {
            // Only the CurrentKeyOk member is shown; no other exit codes are illustrated.
            return new UpdateXentryLicenseResponse
            {
                Result = ZbusExitCode.CurrentKeyOk
            };
        }
    }
}
