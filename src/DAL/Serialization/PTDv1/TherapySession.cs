using System;
using System.Collections.Generic;

using Encore.DataContainers;
using Encore.PTD.DataContainers;
using Encore.Utilities;

namespace Encore.DAL.Serialization.PTDv1
{
    /// <summary>
    /// The TherapySession class represents a therapy session that a user experienced
    /// based on the parsed PTD stream from a medical device. It aggregates
    /// an EventLog with an instance of SessionStatisticData and several other predetermined 
    /// meta-data values (i.e. PhysicalSessionID). 
    /// </summary>
    [Serializable]
    public class TherapySession : IXmlDebug
    {
        // Now that data is for multiple devices, the therapy mode is stored per device. However, keeping
        // this property is for backwards compatibility.
        /// <summary>
        /// The current therapy mode used during the therapy session.
        /// </summary>
        TherapyModes therapyMode;

        /// <summary>
        /// The starting time of the therapy session.
        /// </summary>
        DateTime startSessionTime;

        /// <summary>
        /// The duration of the therapy session.
        /// </summary>
        TimeSpan duration;

        /// <summary>
        /// The starting condition of the therapy session.
        /// </summary>
        SessionStartConditions startCondition;

        /// <summary>
        /// The ending condition of the therapy session.
        /// </summary>
        SessionStopConditions stopCondition;

        /// <summary>
        /// The list of Device Events that occurred during the therapy session.
        /// </summary>
        List<DeviceEvent> eventLog;

        // Calendar Day Summary Statistics
        // These are the statics on a "calendar day" basis for 
        // all daily data in a device file.
        /// <summary>
        /// The daily statistics that summarize the therapy session.
        /// </summary>
        SessionStatisticData sessionStatistics;

        /// <summary>
        /// Starts at zero in the constructor and changes only through its setter.
        /// </summary>
        TimeSpan lastEventRelTime;

        uint sessionID;

        DeviceSpecificTherapyData deviceSpecificTherapyData;

        List<PatientConnection> patientConnections;

        bool hasPeriodicData;

        /// <summary>
        /// SessionID comes from the start time, so two sessions that start at the same moment get
        /// the same ID unless it is set later.
        /// </summary>
        public TherapySession(DateTime sessionStart)
        {
            sessionID = Conversions.DateTimeToCtimeStructure(sessionStart);
            this.startSessionTime = sessionStart;
            this.therapyMode = TherapyModes.Invalid;
            // MinValue acts as "duration not set" until a real duration is assigned; the XML shows
            // it as a large negative span.
            this.duration = System.TimeSpan.MinValue;
            this.startCondition = SessionStartConditions.Unknown;
            this.stopCondition = SessionStopConditions.Unknown;
            this.eventLog = new List<DeviceEvent>();
            this.lastEventRelTime = System.TimeSpan.FromSeconds(0);
            // Statistics and device-specific data start as null, and ToXml skips them while they
            // stay null.
            this.sessionStatistics = null;
            this.deviceSpecificTherapyData = null;
            this.patientConnections = new List<PatientConnection>();
        }

        public uint SessionID
        {
            get { return sessionID; }
            // Changing the ID does not update SessionStartTime, and changing the start time does
            // not update the ID.
            set { sessionID = value; }
        }

        /// <summary>
        /// gets or sets the duration of the therapy session.
        /// </summary>
        public TimeSpan Duration
        {
            get { return duration; }
            set { duration = value; }
        }

        public TimeSpan LastEventRelativeTime
        {
            get { return lastEventRelTime; }
            set { lastEventRelTime = value; }
        }

        /// <summary>
        /// gets or sets the date and time of the therapy session.
        /// </summary>
        public System.DateTime SessionStartTime
        {
            get { return startSessionTime; }
            set { startSessionTime = value; }
        }

        internal SessionStopConditions StopCondition
        {
            get { return stopCondition; }
            set { stopCondition = value; }
        }

        internal SessionStartConditions StartCondition
        {
            get { return startCondition; }
            set { startCondition = value; }
        }

        /// <summary>
        /// Gets or sets the daily statistics that summarize the therapy session.
        /// </summary>
        public SessionStatisticData SessionStatistics
        {
            get { return sessionStatistics; }
            set { sessionStatistics = value; }
        }

        /// <summary>
        /// Gets or sets the list of Device Events that occurred during the therapy session.
        /// </summary>
        public List<DeviceEvent> EventLog
        {
            get { return eventLog; }
            // The setter replaces the whole list; setting it to null makes ToXml throw when it
            // reads Count.
            set { eventLog = value; }
        }

        /// <summary>
        /// Gets and sets the current therapy mode used during the therapy session.
        /// This property will be removed in the next release.
        /// </summary>
        public TherapyModes TherapyMode
        {
            get { return therapyMode; }
            set { therapyMode = value;  }
        }

        /// <summary>
        /// Gets or sets the device-specific data elements that occurred during a therapy session.
        /// This device-specific data implementes the standard software tracing interface.
        /// </summary>
        public DeviceSpecificTherapyData DeviceSpecificTherapySessionData
        {
            get { return this.deviceSpecificTherapyData; }
            set { this.deviceSpecificTherapyData = value; }
        }

        public List<PatientConnection> PatientConnections
        {
            get { return patientConnections; }
            // Setting this to null also breaks ToXml, which reads Count without checking for null.
            set { patientConnections = value; }
        }

        /// <summary>
        /// Gets and sets a value indicating whether the session contains periodic data.
        /// </summary>
        public bool HasPeriodicData
        {
            get { return this.hasPeriodicData; }
            set { this.hasPeriodicData = value; }
        }

        #region IXmlDebug Members

        public System.Xml.XmlNode ToXml(System.Xml.XmlDocument document)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document", "document missing");
            }
            System.Xml.XmlElement traceElement = document.CreateElement("TherapySession");
            // Attributes use ToString on the current culture, so the text of dates and durations
            // depends on the locale of the thread.
            traceElement.SetAttribute("Date", this.startSessionTime.ToString());
            traceElement.SetAttribute("TherapyMode", this.therapyMode.ToString());
            traceElement.SetAttribute("SessionDuration", duration.ToString());
            traceElement.SetAttribute("StartCondition", startCondition.ToString());
            traceElement.SetAttribute("StopCondition", stopCondition.ToString());
            traceElement.SetAttribute("PhysicalSessionID", sessionID.ToString());

            // The device-specific node comes before EventLog, so the order of the children is
            // fixed by the order of these steps.
            if (this.DeviceSpecificTherapySessionData != null)
            {
                System.Xml.XmlNode therapyAttrNode = this.DeviceSpecificTherapySessionData.ToXml(document);
                traceElement.AppendChild(therapyAttrNode);
            }

            System.Xml.XmlElement evtLog = document.CreateElement("EventLog");
            // Count is taken before the children are appended and matches the number of event
            // nodes written.
            evtLog.SetAttribute("Count", this.eventLog.Count.ToString());
            traceElement.AppendChild(evtLog);
            foreach (DeviceEvent evt in this.eventLog)
            {
                System.Xml.XmlNode evtNode = evt.ToXml(document);
                evtLog.AppendChild(evtNode);
            }
            System.Xml.XmlElement patientConnections = document.CreateElement("PatientConnections");
            patientConnections.SetAttribute("Count", this.patientConnections.Count.ToString());
            traceElement.AppendChild(patientConnections);
            foreach (PatientConnection pc in this.patientConnections)
            {
                System.Xml.XmlNode pcNode = pc.ToXml(document);
                patientConnections.AppendChild(pcNode);
            }

            // Statistics go last and are written only when they have been set.
            if (this.sessionStatistics != null)
            {
                // If this is a v1 therapy session, there will only be summary and histogram data.
                // And only one instance of those data types will be present.
                traceElement.AppendChild(sessionStatistics.ToXml(document));
            }

            return traceElement;
        }

        #endregion
    }
}
