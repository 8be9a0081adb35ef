namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem.Contracts
{
    /// <summary>
    /// Reads values from JSON text.
    /// </summary>
    public interface IJsonParser
    {
        /// <summary>
        /// Returns the value at a dot-separated property path, or null when the path is not found.
        /// </summary>
        string GetValueFromPath(string jsonString, string jsonPath);
    }
}
