/*
 * Carries the locally read application id, current and previous hardware ids and start key between
 * the service's loading, querying, saving and deleting steps; the internal setters mean only this
 * assembly fills it.
 */
using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Zbus.Objects;

[ExcludeFromCodeCoverage]
public class StartKeyDto
{
    public int? ApplicationId { get; internal set; }

    public string? HardwareId { get; internal set; }

    public string? OldHardwareId { get; internal set; }

    public string? StartKey { get; internal set; }
}
