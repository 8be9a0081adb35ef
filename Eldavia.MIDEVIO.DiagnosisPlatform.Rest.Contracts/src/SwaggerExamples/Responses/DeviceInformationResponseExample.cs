/*
 * Builds the documentation sample for device information. It fills every property, so the
 * generated example shows the country, language, platform and the hardware, serial and system
 * identifiers.
 */
using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Enumerations;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses;
using Swashbuckle.AspNetCore.Filters;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.SwaggerExamples.Responses
{
    [ExcludeFromCodeCoverage]
    public class DeviceInformationResponseExample : IExamplesProvider<DeviceInformationResponse>
    {
        public DeviceInformationResponse GetExamples()
        {
            // HardwareId and HardwareIdOld carry the same value here, and the system number
            // reappears as the suffix of SystemName.
            return new DeviceInformationResponse
            {
                Country = "DE",
                HardwareId = "1234567890AB",
                HardwareIdOld = "1234567890AB",
                Language = "de",
                Platform = Platform.XdPad2,
                SerialNumber = "12345A123456",
                SystemName = "XDPAD2-500001",
                SystemNumber = "500001"
            };
        }
    }
}
