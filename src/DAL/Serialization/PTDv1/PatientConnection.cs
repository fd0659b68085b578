using System;
using System.Xml;

namespace Encore.DAL.Serialization.PTDv1
{
    /// <summary>
    /// Packages up a patient connection for one therapy session.
    /// </summary>
    [Serializable()]
    public class PatientConnection : IXmlDebug
    {
        #region Private members
        /// <summary>
        /// Defaults mean an unknown start and an unknown duration.
        /// </summary>
        private DateTime connectionStart = DateTime.MinValue;
        private TimeSpan connectionDuration = TimeSpan.Zero;
        #endregion

        #region ctor, getter and setter
        /// <summary>
        /// Creates patient connection when duration is not yet known.
        /// </summary>
        public PatientConnection(DateTime start)
        {
            // Zero duration means the connection is still open or its end is unknown; set
            // ConnectionDuration once known.
            connectionStart = start;
            connectionDuration = TimeSpan.Zero;
        }

        /// <summary>
        /// Creates patient connection when duration is known.
        /// </summary>
        public PatientConnection(DateTime start, TimeSpan duration)
        {
            connectionStart = start;
            connectionDuration = duration;
        }

        public DateTime ConnectionStart
        {
            get { return connectionStart; }
            set { connectionStart = value; }
        }

        public TimeSpan ConnectionDuration
        {
            get { return connectionDuration; }
            set { connectionDuration = value; }
        }
        #endregion

        #region IXmlDebug Members
        public XmlNode ToXml(XmlDocument document)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document", "document missing");
            }

            // set up the document
            XmlElement node = document.CreateElement("PatientConnection");
            // Both values use the current culture's default format, so the text differs between
            // machines and is meant for inspection, not for parsing back.
            node.SetAttribute("Start", connectionStart.ToString());
            node.SetAttribute("Duration", connectionDuration.ToString());

            return node;
        }
        #endregion
    }
}
