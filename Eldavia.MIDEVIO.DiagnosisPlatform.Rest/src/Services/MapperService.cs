/*
 * Converts domain models into version 2.0 REST response objects and back using Mapster, and turns
 * release strings into display names. ConvertModelToResponse picks a hand-written
 * TypeAdapterConfig by the model's runtime type and builds it fresh on each call. Models without
 * such a config use Mapster's default name-based mapping. For release strings, SplitRelease checks
 * that the string has three dot-separated parts, CreateDateTimeFromSplitRelease builds a date from
 * the first two through the injected IDateTimeGlobals, and extension methods format that date. The
 * release-information config calls these display-name methods while it maps, so it depends on this
 * instance.
 */
using System;
using System.Globalization;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Controllers.Extensions;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Enumerations;
using Mapster;
using Thinktecture;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Services;

/// <summary>
/// Service that holds the model-to-response mapping rules; its only state is the injected date
/// parser.
/// </summary>
public class MapperService : IMapperService
{
    /// <summary>
    /// Separator that SplitRelease uses to cut a release string into its parts.
    /// </summary>
    private const char _releaseSeperator = '.';
    /// <summary>
    /// Used only by CreateDateTimeFromSplitRelease, where it does the exact-format date parsing.
    /// </summary>
    private readonly IDateTimeGlobals _dateTimeGlobals;

    public MapperService(IDateTimeGlobals dateTimeGlobals)
    {
        _dateTimeGlobals = dateTimeGlobals;
    }

    /// <summary>
    /// The config is chosen from the runtime type of model, not from TModel, so a model passed as a
    /// base type still gets its custom config. Each config registers exactly one source and
    /// destination pair.
    /// </summary>
    public TResponse ConvertModelToResponse<TModel, TResponse>(TModel model)
        where TModel : IModel
        where TResponse : IResponse
    {
        // A new config object is built on every call and is never cached. A null model matches the
        // discard arm and reaches the default Adapt path.
        var config = model switch
        {
            DeviceInformationModel => GetDeviceInformationModelToResponseConfig(),
            OperatingSystemModel => GetOperatingSystemModelToResponseConfig(),
            NetworkModel => GetNetworkModelToResponseConfig(),
            ProductModel => GetProductModelToResponseConfig(),
            ProxyModel => GetProxyModelToResponseConfig(),
            ProxySettingsModel => GetProxySettingsModelToResponseConfig(),
            ReleaseInformationModel => GetReleaseInformationModelToResponseConfig(),
            VehicleLanSettingsModel => GetVehicleLanSettingsModelToVehicleLanResponse(),
            VehicleWifiSettingsModel => GetVehicleWifiSettingsModelToVehicleWifiResponse(),
            XentryLicenseModel => GetXentryLicenseModelToResponseConfig(),
            _ => null
        };

       if (config == null)
        {
            // No custom rules apply here, so members are matched by name under Mapster's global
            // settings.
            return model.Adapt<TResponse>();
        }

        // The per-type config supplies renamed and derived members, such as
        // ProductModel.InstallationTechnology to InstallerTechnology, which name matching would
        // miss.
        return model.Adapt<TResponse>(config);
    }

    /// <summary>
    /// Short display name. For example, "24.2.2" splits into ["24","2","2"], becomes the date
    /// string "2024-2-1", and that date is passed to ToDisplayNameString. A null release, or one
    /// without exactly three parts, returns null.
    /// </summary>
    public string ConvertReleaseToDisplayname(string release)
    {
        var splitRelease = SplitRelease(release);

        if (splitRelease == null)
        {
            return null;
        }

        var releaseDate = CreateDateTimeFromSplitRelease(splitRelease);

        // releaseDate is null when parsing failed, and that case is handed on to the extension
        // method.
        return releaseDate.ToDisplayNameString();
    }

    /// <summary>
    /// Long display name: same steps as ConvertReleaseToDisplayname, but the third part (the "2" of
    /// "24.2.2") is passed to the formatter with the date.
    /// </summary>
    public string ConvertReleaseToDisplaynameFull(string release)
    {
        var splitRelease = SplitRelease(release);

        if (splitRelease == null)
        {
            return null;
        }

        // The date uses only the year and month parts, so the third part reaches the output only
        // through the argument below.
        var releaseDate = CreateDateTimeFromSplitRelease(splitRelease);

        return releaseDate.ToFullDisplayNameString(splitRelease[2]);
    }

    /// <summary>
    /// The reverse direction has no custom configs and relies only on Mapster's default name-based
    /// mapping.
    /// </summary>
    public TModel ConvertResponseToModel<TResponse, TModel>(TResponse response)
        where TResponse : IResponse
        where TModel : IModel
    {
        return response.Adapt<TModel>();
    }

    /// <summary>
    /// The day is always fixed to 1, so only the first two parts affect the date.
    /// </summary>
    private DateTime? CreateDateTimeFromSplitRelease(string[] release)
    {
        // Every input built below ends in day "1", and "yyyy-M-d" accepts a month of one or two
        // digits.
        var formatStrings = new[] { "yyyy-M-d", "yyyy-M-dd", "yyyy-MM-dd" };

        // Only ArgumentException and NotSupportedException are turned into null; any other
        // exception from the parser propagates to the caller.
        try
        {
            // "20" is prefixed to the two-digit year, so "24" gives 2024. A failed parse, such as
            // month "13" or an empty part from "24..2", gives null instead of throwing.
            return _dateTimeGlobals.TryParseExact(
                    $"20{release[0]}-{release[1]}-1",
                    formatStrings,
                    CultureInfo.InvariantCulture,
                    DateTimeStyles.None,
                    out var parsedDateTime)
                ? parsedDateTime
                : null;
        }
        catch (Exception ex) when (ex is ArgumentException or NotSupportedException)
        {
            // Handle exceptions related to parsing dates
            return null;
        }
    }

    /// <summary>
    /// Country is upper-cased and Language lower-cased by extension methods; every other member is
    /// copied unchanged.
    /// </summary>
    private TypeAdapterConfig GetDeviceInformationModelToResponseConfig()
    {
        var config = new TypeAdapterConfig();

        config.NewConfig<DeviceInformationModel, DeviceInformationResponse>()
              .Map(dest => dest.Country, src => src.Country.ToUpperString())
              .Map(dest => dest.HardwareId, src => src.HardwareId)
              .Map(dest => dest.HardwareIdOld, src => src.HardwareIdOld)
              .Map(dest => dest.Language, src => src.Language.ToLowerString())
              .Map(dest => dest.Platform, src => src.Platform)
              .Map(dest => dest.SerialNumber, src => src.SerialNumber)
              .Map(dest => dest.SystemName, src => src.SystemName)
              .Map(dest => dest.SystemNumber, src => src.SystemNumber);

        return config;
    }

    private TypeAdapterConfig GetNetworkModelToResponseConfig()
    {
        var config = new TypeAdapterConfig();

        // Plain one-to-one copy of the three connectivity flags.
        config.NewConfig<NetworkModel, NetworkResponse>()
              .Map(dest => dest.AirplaneMode, src => src.AirplaneMode)
              .Map(dest => dest.Online, src => src.Online)
              .Map(dest => dest.TimeServerAvailable, src => src.TimeServerAvailable);

        return config;
    }

    private TypeAdapterConfig GetOperatingSystemModelToResponseConfig()
    {
        var config = new TypeAdapterConfig();

        // A new Version is built from the model's four components rather than reused, and a null
        // Version stays null.
        config.NewConfig<OperatingSystemModel, OperatingSystemResponse>()
              .Map(dest => dest.Version, src => src.Version == null ? null : new Version(src.Version.Major,
                                                                                         src.Version.Minor,
                                                                                         src.Version.Build,
                                                                                         src.Version.Revision));
        return config;
    }

    private TypeAdapterConfig GetProductModelToResponseConfig()
    {
        var config = new TypeAdapterConfig();

        // Two members are renamed here, InstallationTechnology to InstallerTechnology and
        // IsBasisSetup to Basis, which default name matching would not connect.
        config.NewConfig<ProductModel, ProductResponse>()
              .Map(dest => dest.InstallerTechnology, src => src.InstallationTechnology)
              .Map(dest => dest.Basis, src => src.IsBasisSetup)
              .Map(dest => dest.Type, src => src.Type);

        return config;
    }

    private TypeAdapterConfig GetProxyModelToResponseConfig()
    {
        var config = new TypeAdapterConfig();

        // Proxy address, port and credentials are copied unchanged.
        config.NewConfig<ProxyModel, ProxyResponse>()
              .Map(dest => dest.Address, src => src.Address)
              .Map(dest => dest.Password, src => src.Password)
              .Map(dest => dest.Port, src => src.Port)
              .Map(dest => dest.Username, src => src.Username);

        return config;
    }

    private TypeAdapterConfig GetProxySettingsModelToResponseConfig()
    {
        var config = new TypeAdapterConfig();

        // ConfigUrlEnabled is not stored on the model; it is derived from ConfigUrl. For example,
        // null or "" gives false, while any non-empty URL gives true.
        config.NewConfig<ProxySettingsModel, ProxySettingsResponse>()
              .Map(dest => dest.Address, src => src.Address)
              .Map(dest => dest.AutoDetect, src => src.AutoDetect)
              .Map(dest => dest.BypassList, src => src.BypassList)
              .Map(dest => dest.BypassLocal, src => src.BypassLocal)
              .Map(dest => dest.ConfigUrl, src => src.ConfigUrl)
              .Map(dest => dest.ConfigUrlEnabled, src => !string.IsNullOrEmpty(src.ConfigUrl))
              .Map(dest => dest.Enabled, src => src.Enabled)
              .Map(dest => dest.Password, src => src.Password)
              .Map(dest => dest.Port, src => src.Port)
              .Map(dest => dest.Username, src => src.Username);

        return config;
    }

    private TypeAdapterConfig GetReleaseInformationModelToResponseConfig()
    {
        var config = new TypeAdapterConfig();

        // Both dates are turned into ISO date strings, and AddonSynchronizationDate is renamed to
        // AddOnTopicalityDate. The two display names are computed from ReleaseVersion through this
        // instance's conversion methods, so a release without three parts maps to null display
        // names.
        config.NewConfig<ReleaseInformationModel, ReleaseInformationResponse>()
              .Map(dest => dest.AddOnTopicalityDate, src => src.AddonSynchronizationDate.ToIsoDateString())
              .Map(dest => dest.InstallationDate, src => src.InstallationDate.ToIsoDateString())
              .Map(dest => dest.InstallableAddOns, src => src.InstallableAddOns)
              .Map(dest => dest.InstalledAddOns, src => src.InstalledAddOns)
              .Map(dest => dest.Release, src => src.ReleaseVersion)
              .Map(dest => dest.ReleaseDisplayname, src => ConvertReleaseToDisplayname(src.ReleaseVersion))
              .Map(dest => dest.ReleaseDisplaynameLong, src => ConvertReleaseToDisplaynameFull(src.ReleaseVersion))
              .Map(dest => dest.UpdateAllowed, src => src.UpdateAllowed)
              .Map(dest => dest.UpdateMandatory, src => src.UpdateMandatory);

        return config;
    }

    private TypeAdapterConfig GetVehicleLanSettingsModelToVehicleLanResponse()
    {
        var config = new TypeAdapterConfig();

        // Maps members of the nested InterfaceSettings and ProxySettings objects one by one, plus
        // the top-level RDS host name.
        config.NewConfig<VehicleLanSettingsModel, VehicleLanSettingsResponse>()
              .Map(dest => dest.InterfaceSettings.DnsIpAddress, src => src.InterfaceSettings.DnsIpAddress)
              .Map(dest => dest.InterfaceSettings.FullyQualifiedHostName, src => src.InterfaceSettings.FullyQualifiedHostName)
              .Map(dest => dest.InterfaceSettings.Gateway, src => src.InterfaceSettings.Gateway)
              .Map(dest => dest.InterfaceSettings.IsAutomaticDnsEnabled, src => src.InterfaceSettings.IsAutomaticDnsEnabled)
              .Map(dest => dest.InterfaceSettings.IsDhcpEnabled, src => src.InterfaceSettings.IsDhcpEnabled)
              .Map(dest => dest.InterfaceSettings.SubnetMask, src => src.InterfaceSettings.SubnetMask)
              .Map(dest => dest.ProxySettings.FullyQualifiedHostName, src => src.ProxySettings.FullyQualifiedHostName)
              .Map(dest => dest.ProxySettings.Password, src => src.ProxySettings.Password)
              .Map(dest => dest.ProxySettings.Port, src => src.ProxySettings.Port)
              .Map(dest => dest.ProxySettings.User, src => src.ProxySettings.User)
              .Map(dest => dest.RdsFullyQualifiedHostName, src => src.RdsFullyQualifiedHostName);

        return config;
    }

    private TypeAdapterConfig GetVehicleWifiSettingsModelToVehicleWifiResponse()
    {
        var config = new TypeAdapterConfig();

        // Same nested mapping as the LAN config, plus the Wi-Fi members; Authentication on the
        // model feeds the response member spelled Authentification.
        config.NewConfig<VehicleWifiSettingsModel, VehicleWifiSettingsResponse>()
              .Map(dest => dest.Authentification, src => src.Authentication)
              .Map(dest => dest.Encryption, src => src.Encryption)
              .Map(dest => dest.InterfaceSettings.DnsIpAddress, src => src.InterfaceSettings.DnsIpAddress)
              .Map(dest => dest.InterfaceSettings.FullyQualifiedHostName, src => src.InterfaceSettings.FullyQualifiedHostName)
              .Map(dest => dest.InterfaceSettings.Gateway, src => src.InterfaceSettings.Gateway)
              .Map(dest => dest.InterfaceSettings.IsAutomaticDnsEnabled, src => src.InterfaceSettings.IsAutomaticDnsEnabled)
              .Map(dest => dest.InterfaceSettings.IsDhcpEnabled, src => src.InterfaceSettings.IsDhcpEnabled)
              .Map(dest => dest.InterfaceSettings.SubnetMask, src => src.InterfaceSettings.SubnetMask)
              .Map(dest => dest.Password, src => src.Password)
              .Map(dest => dest.ProxySettings.FullyQualifiedHostName, src => src.ProxySettings.FullyQualifiedHostName)
              .Map(dest => dest.ProxySettings.Password, src => src.ProxySettings.Password)
              .Map(dest => dest.ProxySettings.Port, src => src.ProxySettings.Port)
              .Map(dest => dest.ProxySettings.User, src => src.ProxySettings.User)
              .Map(dest => dest.RdsFullyQualifiedHostName, src => src.RdsFullyQualifiedHostName)
              .Map(dest => dest.Ssid, src => src.Ssid);

        return config;
    }

    private TypeAdapterConfig GetXentryLicenseModelToResponseConfig()
    {
        var config = new TypeAdapterConfig();

        // Every license date (creation, expiration, freeze and start) is turned into an ISO date
        // string; Status and the other properties are copied unchanged.
        config.NewConfig<XentryLicenseModel, XentryLicenseResponse>()
              .Map(dest => dest.Status, src => src.Status)
              .Map(dest => dest.Properties.AppId, src => src.Properties.AppId)
              .Map(dest => dest.Properties.AuthorizationString, src => src.Properties.AuthorizationString)
              .Map(dest => dest.Properties.CreationDate, src => src.Properties.CreationDate.ToIsoDateString())
              .Map(dest => dest.Properties.ExpirationDate, src => src.Properties.ExpirationDate.ToIsoDateString())
              .Map(dest => dest.Properties.FreezeDate, src => src.Properties.FreezeDate.ToIsoDateString())
              .Map(dest => dest.Properties.HardwareId, src => src.Properties.HardwareId)
              .Map(dest => dest.Properties.Number, src => src.Properties.Number)
              .Map(dest => dest.Properties.Parameters, src => src.Properties.Parameters)
              .Map(dest => dest.Properties.PublicationVersion, src => src.Properties.PublicationVersion)
              .Map(dest => dest.Properties.StartDate, src => src.Properties.StartDate.ToIsoDateString())
              .Map(dest => dest.Properties.Temporary, src => src.Properties.Temporary)
              .Map(dest => dest.Properties.Value, src => src.Properties.Value);

        return config;
    }

    /// <summary>
    /// Split a release string of the format YY.M.D into its three components,
    /// e.g.: release 24.2.2 -> 24, 2, 2
    /// </summary>
    private string[] SplitRelease(string release)
    {
        // A null release stays null through the null-conditional call and is then rejected below.
        var splitRelease = release?.Split(_releaseSeperator);

        return splitRelease == null || splitRelease.Length != 3
                   ? null
                   : splitRelease;
    }
}
