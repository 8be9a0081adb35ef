/*
 * Immutable settings record; both required properties must be set in the initializer and cannot
 * change afterwards.
 */
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Network.Contracts.Options;

public record NetworkServiceOptions
{
    public required string OnlineConnectionTestSiteUrl { get; init; }
    public required int UdpClientReceiveTimeoutInSeconds { get; init; }
}
