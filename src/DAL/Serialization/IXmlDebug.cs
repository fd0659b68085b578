namespace Encore.DAL.Serialization
{
    /// <summary>
    /// Implemented by types that can write their contents to XML for software tracing.
    /// </summary>
    public interface IXmlDebug
    {
        /// <summary>
        /// Creates an XmlNode for the instance that can be merged into the given document.
        /// </summary>
        /// <param name="document">The XML document that the returned node will be merged into.</param>
        /// <returns>An XmlNode suitable for merging into the document.</returns>
        System.Xml.XmlNode ToXml(System.Xml.XmlDocument document);
    }
}
