/*
 * Read-only view of one licence as returned by the startkey service: application and hardware ids,
 * creation, start and expiry dates, user count, and boolean licence flags.
 */
using System;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts;

public interface ILicense
{
    int ApplicationId { get; }
    string AuthorizationString { get; }
    DateTime CreationDate { get; }
    DateTime ExpirationDate { get; }
    string HardwareId { get; }
    int LicenseNumber { get; }
    bool[] LicenseParameter { get; }
    string LicenseString { get; }
    int NumberOfUsers { get; }
    int PublicationVersion { get; }
    DateTime StartDate { get; }
}
