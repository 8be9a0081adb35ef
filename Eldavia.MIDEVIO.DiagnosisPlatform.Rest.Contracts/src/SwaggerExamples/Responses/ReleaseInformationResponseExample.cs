/*
 * Returns the documentation sample for release information. It gives the release and its display
 * names, two date strings, the numbers of installed and installable add-ons, and the flags for
 * whether an update is allowed or mandatory.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses;
using Swashbuckle.AspNetCore.Filters;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.SwaggerExamples.Responses
{
    [ExcludeFromCodeCoverage]
    public class ReleaseInformationResponseExample : IExamplesProvider<ReleaseInformationResponse>
    {
        public ReleaseInformationResponse GetExamples()
        {
            // The long display name is the short name followed by the release in parentheses:
            // 09/2021 and (21.9.4) give "09/2021 (21.9.4)".
            return new ReleaseInformationResponse
            {
                AddOnTopicalityDate = "2021-09-01T12:00",
                InstallableAddOns = new List<int> {12347, 12348},
                InstallationDate = "2021-08-06T19:00",
                InstalledAddOns = new List<int> {12345, 12346, 12349},
                Release = "21.9.4",
                ReleaseDisplayname = "09/2021",
                ReleaseDisplaynameLong = "09/2021 (21.9.4)",
                UpdateAllowed = true,
                UpdateMandatory = false
            };
        }
    }
}
