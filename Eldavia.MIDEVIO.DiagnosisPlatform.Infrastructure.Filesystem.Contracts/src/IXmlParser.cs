namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem.Contracts
{
    /// <summary>
    /// Reads values from XML text.
    /// </summary>
    public interface IXmlParser
    {
        /// <summary>
        /// Returns the inner text of the first node that the XPath selects, or null.
        /// </summary>
        string GetInnerTextFromXPath(string xmlString, string xPath);
    }
}
