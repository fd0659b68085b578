using System;
using System.Collections.Generic;

using Encore.PTD.DataContainers;

namespace Encore.DAL.Serialization.PTDv1
{
    /// <summary>
    /// This class represents the summary counters and Z series events for each histogrammed pressure setting.
    /// In practice, that means it represents the summary counters and Z series events (at ~ 10 sec. intervals)
    /// experienced at a specific pressure setting on a device during a therapy session.
    /// </summary>
    [Serializable]
    public sealed class SessionHistogram : IXmlDebug, IEnumerable<HistogramCountersAtPressure>
    {
        /// <summary>
        /// Set once by the constructor and exposed read-only, so the start time cannot change after
        /// the histogram is built.
        /// </summary>
        DateTime histogramStartTime;

        /// <summary>
        /// The counters and Z series events of interest for a specific CPAP (or EPAP setting for
        /// bi-level modes).
        /// </summary>
        List<HistogramCountersAtPressure> countersAtPressure;

        public SessionHistogram(DateTime histogramStartTime)
        {
            this.histogramStartTime = histogramStartTime;
            // The list starts empty, so a histogram with no counters still enumerates and writes
            // an empty SessionHistogram element.
            this.countersAtPressure = new List<HistogramCountersAtPressure>();
        }

        public DateTime HistogramStartTime
        {
            get { return histogramStartTime; }
        }

        /// <summary>
        /// Gets the total number of Counters at pressure instances stored in the
        /// session instance.
        /// </summary>
        public uint TotalCounterCount
        {
            // List.Count is never negative, so the cast to uint cannot wrap.
            get { return (uint)this.countersAtPressure.Count; }
        }


        /// <summary>
        /// Entries keep insertion order and duplicates are not checked, so two entries for the same
        /// pressure stay separate.
        /// </summary>
        public void Add(HistogramCountersAtPressure counters)
        {
            this.countersAtPressure.Add(counters);
        }

        #region IXmlDebug Members

        /// <summary>
        /// Writes one child node per entry in insertion order; HistogramStartTime is not written to
        /// the XML.
        /// </summary>
        public System.Xml.XmlNode ToXml(System.Xml.XmlDocument document)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document", "document missing");
            }
            System.Xml.XmlElement histogram = document.CreateElement("SessionHistogram");

            foreach (HistogramCountersAtPressure capp in this.countersAtPressure)
            {
                System.Xml.XmlNode capsNode = capp.ToXml(document);
                histogram.AppendChild(capsNode);
            }

            return histogram;
        }

        #endregion

        #region IEnumerable<HistogramCountersAtPressure> Members

        IEnumerator<HistogramCountersAtPressure> IEnumerable<HistogramCountersAtPressure>.GetEnumerator()
        {
            // The enumerator fails if the list changes while it is in use.
            return this.countersAtPressure.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.countersAtPressure.GetEnumerator();
        }

        /// <summary>
        /// The public GetEnumerator lets foreach bind here directly, without going through the
        /// explicit interface members.
        /// </summary>
        public IEnumerator<HistogramCountersAtPressure> GetEnumerator()
        {
            return this.countersAtPressure.GetEnumerator();
        }

        #endregion
    }
}
