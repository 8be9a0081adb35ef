/*
 * Holds two configured paths, an update-information file and an installed add-ons directory, both
 * set only at initialization.
 */
using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Options;

[ExcludeFromCodeCoverage]
public class ReleaseInformationProviderOptions
{
  #region Properties
  public string UpdateInformationFilepath { get; init; }

  public string InstalledAddOnsDirectorypath { get; init; }
  #endregion
}
