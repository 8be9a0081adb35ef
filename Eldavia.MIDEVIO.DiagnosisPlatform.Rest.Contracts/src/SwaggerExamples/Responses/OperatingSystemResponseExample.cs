/*
 * Returns the documentation sample for operating system data: the enumeration type, the display
 * version, a four-part version and the identifiers of installed hotfixes.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Enumerations;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses;
using Swashbuckle.AspNetCore.Filters;
using OperatingSystem = Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Enumerations.OperatingSystem;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.SwaggerExamples.Responses
{
    [ExcludeFromCodeCoverage]
    public class OperatingSystemResponseExample : IExamplesProvider<OperatingSystemResponse>
    {
        public OperatingSystemResponse GetExamples()
        {
            // OperatingSystem here means the contract's enumeration through the alias, because the
            // System import would otherwise make the name ambiguous. The version is built as major
            // 10, minor 0, build 19042 and revision 1469.
            return new OperatingSystemResponse
            {
                DisplayVersion = "20H1",
                Type = OperatingSystem.Windows10,
                Version = new Version(10, 0, 19042, 1469),
                WindowsHotfixes = new Collection<string>
                {
                    "KB12345678",
                    "KB12345679"
                }
            };
        }
    }
}
