using System;

namespace Encore.DAL.Serialization.PTDv1
{
    /// <summary>
    /// This class represents the available statistical information for a specific therapy session.
    /// The information includes:
    /// 1. SessionSummary - A SessionSummary instance contains the versioned summary statistic information
    /// for a given session.
    /// 2. SessionHistogram - A SessionHistogram instance contains the versioned histogram information
    /// for a given session.
    /// </summary>
    [Serializable]
    public class SessionStatisticData : IXmlDebug
    {
        /// <summary>
        /// Holds the PTD v1 summary data.
        /// </summary>
        SessionSummary summary;

        /// <summary>
        /// Holds the PTD v1 histogram data.
        /// </summary>
        SessionHistogram histogram;

        /// <summary>
        /// Creates an instance without summary and histogram data.
        /// </summary>
        public SessionStatisticData()
        {
        }

        /// <summary>
        /// Returns None when no summary has been set, so callers can test the type without checking
        /// for null first.
        /// </summary>
        internal Encore.PTD.DataContainers.SessionSummaryTypes SummaryType
        {
            get
            {
                return (summary == null) ?
                    Encore.PTD.DataContainers.SessionSummaryTypes.None
                    : summary.SessionSummaryType;
            }
        }

        /// <summary>
        /// This property gets or sets the instance of SessionSummary for the given user session.
        /// </summary>
        public SessionSummary Summary
        {
            get { return summary; }
            // Summary and Histogram start as null and either may be set on its own, so readers
            // must check each one for null.
            set { summary = value; }
        }

        /// <summary>
        /// This property gets or sets the instance of SessionHistogram for the given user session.
        /// </summary>
        public SessionHistogram Histogram
        {
            get { return histogram; }
            set { histogram = value; }
        }

        #region IXmlDebug Members

        /// <summary>
        /// Creates an XML element for the SessionStatisticData instance
        /// that can be captured in the standard software tracing. The methods return type 
        /// is System.Xml.XmlNode to support flexibility to allow encapsulating type
        /// debug level information into a larger more broader XML format containing
        /// other "debug trace" types. Although the format of the output XML
        /// is largely inconsequential, try to match the PTD XML format if at all possible.
        /// </summary>
        /// <param name="document">This is the XML document instance that the XmlNode that will
        /// be returned will be merged into. This value cannot be null.</param>
        /// <returns>An XmlNode suitable for merging directly into another XML document. 
        /// This value will not be null.
        /// </returns>
        public virtual System.Xml.XmlNode ToXml(System.Xml.XmlDocument document)
	    {
            // The document is required because the element is created from it and must later be
            // appended into that same document.
            if (document == null)
            {
                throw new ArgumentNullException("document", "document missing");
            }
            // Only an empty SessionStatistics element is written; the summary and histogram are
            // not serialized here.
            System.Xml.XmlElement statistics = document.CreateElement("SessionStatistics");
            
            return statistics;
	    }

        #endregion
    }
}
