namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ImageInformation.Services;

/// <summary>
/// Serves platform information.
/// </summary>
public interface IPlatformService
{
    /// <summary>
    /// Returns true is this platform is supported by the image information service.
    /// </summary>
    bool IsXdPad();
}
