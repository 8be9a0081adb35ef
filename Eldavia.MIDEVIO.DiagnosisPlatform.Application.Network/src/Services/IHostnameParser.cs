/*
 * Contract for turning a host string into an IP address, or null.
 */
using System.Net;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Network.Services;

public interface IHostnameParser
{
    IPAddress? Parse(string hostName);
}
