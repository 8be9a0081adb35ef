/*
 * Returns the documentation sample for a diagnosis licence. It has a properties block with
 * identifiers, date strings, flags and the key strings, plus a StartKeyStatus value that applies
 * to the licence as a whole.
 */
using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Enumerations;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses;
using Swashbuckle.AspNetCore.Filters;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.SwaggerExamples.Responses
{
    [ExcludeFromCodeCoverage]
    public class XentryLicenseResponseExample : IExamplesProvider<XentryLicenseResponse>
    {
        public XentryLicenseResponse GetExamples()
        {
            // CreationDate and StartDate share one value and ExpirationDate comes later, all as
            // date-time strings with seconds. FreezeDate is explicitly null, which shows that the
            // contract accepts a licence without it.
            return new XentryLicenseResponse
            {
                Properties = new XentryLicensePropertiesResponse
                {
                    AppId = 256,
                    AuthorizationString = "X0C5DEGLG3G410G1G3737FE3FE00FF11200100000",
                    CreationDate = "2020-01-01T00:00:00",
                    ExpirationDate = "2025-12-31T00:00:00",
                    FreezeDate = null,
                    HardwareId = "006AA6E2F3AF",
                    Number = 1234567,
                    Parameters = "00001000000000001111",
                    PublicationVersion = 13,
                    StartDate = "2020-01-01T00:00:00",
                    Temporary = false,
                    Value = "abcd5e9s6zvrebkxt8yv27dv5bt6uxfg8ukm6xdn8klzdm7xaw8pqr2hj9z4lhu23n6ppetczs5lnbrh4mr6zz8qyc3d9bq4tefukzj33zl89b7532lzzl446ygtfhzhc7d7na63m7lsdl2pbjebavtv2x6gmrpunywj"
                },
                Status = StartKeyStatus.Ok
            };
        }
    }
}
