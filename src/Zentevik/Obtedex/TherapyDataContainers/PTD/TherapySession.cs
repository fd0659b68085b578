using System;
using System.Collections.Generic;
using Zentevik.Obtedex.TherapyDataContainers.Base;
using Zentevik.Obtedex.TherapyDataContainers.PTD.Events;
using Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics;
using Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics.Histogram;
using Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics.SessionSummary;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD
{
    /// <summary>
    /// One therapy session: its times and conditions, its event log, its statistics, its device
    /// specific data and its patient connections.
    /// </summary>
    public class TherapySession
    {
        private DeviceDataSource dataSource;
        private List<DeviceEvent> eventLog;
        private List<PatientConnection> patientConnections;
        private TherapyDeviceSummary therapyDeviceSummary;
        private PressureHistogram pressureHistogram;

        /// <summary>
        /// The therapy mode starts as Invalid; the event log and the patient connections start empty.
        /// </summary>
        public TherapySession(DateTime sessionStartTime, DeviceDataSource dataSource)
        {
            SessionStartTime = sessionStartTime;
            this.dataSource = dataSource;
            TherapyMode = TherapyModes.Invalid;
            eventLog = new List<DeviceEvent>();
            patientConnections = new List<PatientConnection>();
        }

        public DateTime SessionStartTime { get; set; }

        public uint SessionID { get; set; }

        public TimeSpan Duration { get; set; }

        public TimeSpan LastEventRelativeTime { get; set; }

        public SessionStopConditions StopCondition { get; set; }

        public SessionStartConditions StartCondition { get; set; }

        public TherapyModes TherapyMode { get; set; }

        public bool HasPeriodicData { get; set; }

        public TherapyDeviceSummary TherapyDeviceSummary
        {
            get { return therapyDeviceSummary; }
        }

        public PressureHistogram PressureHistogram
        {
            get { return pressureHistogram; }
        }

        /// <summary>
        /// Keeps a summary as TherapyDeviceSummary and a histogram as PressureHistogram.
        /// </summary>
        public void AddStatistics(SessionStatisticData statistics)
        {
            if (statistics is TherapyDeviceSummary)
            {
                therapyDeviceSummary = (TherapyDeviceSummary)statistics;
            }
            else if (statistics is PressureHistogram)
            {
                pressureHistogram = (PressureHistogram)statistics;
            }
        }

        /// <summary>
        /// The events in the order they were added.
        /// </summary>
        public List<DeviceEvent> EventLog
        {
            get { return eventLog; }
        }

        public void AddEvent(DeviceEvent deviceEvent)
        {
            eventLog.Add(deviceEvent);
        }

        public DeviceSpecificTherapyData DeviceSpecificTherapySessionData { get; set; }

        public List<PatientConnection> PatientConnections
        {
            get { return patientConnections; }
        }
    }
}
