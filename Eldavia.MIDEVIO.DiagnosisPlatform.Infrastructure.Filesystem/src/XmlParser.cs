/*
 * Returns the inner text of the first node an XPath expression selects in an XML string. It gives
 * null for null input, no match, or a document that fails to load.
 */
using System;
using System.IO;
using System.Xml;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem
{
    public class XmlParser : IXmlParser
    {
        public string GetInnerTextFromXPath(string xmlString, string xPath)
        {
            if (xmlString is null || xPath is null)
            {
                return null;
            }

            try
            {
                // With no resolver set, external entities and DTDs referenced by the document are
                // not fetched.
                var xmlDoc = new XmlDocument { XmlResolver = null };
                xmlDoc.LoadXml(xmlString);
                // An XPath expression that cannot be compiled throws XPathException, which is not
                // a caught type and so reaches the caller.
                return xmlDoc.SelectNodes(xPath)?.Item(0)?.InnerText;
            }
            catch (Exception e) when (e is XmlException or
                                          IOException or
                                          ArgumentException or
                                          UnauthorizedAccessException or
                                          NotSupportedException or
                                          System.Security.SecurityException)
            {
                return null;
            }
        }
    }
}
