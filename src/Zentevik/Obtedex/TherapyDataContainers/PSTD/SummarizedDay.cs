using System;
using System.Collections.Generic;
using Zentevik.Obtedex.TherapyDataContainers.Base;

namespace Zentevik.Obtedex.TherapyDataContainers.PSTD
{
    /// <summary>
    /// The therapy of one day, summarized. Its collections start empty; the last-of-day source and
    /// mode start as Invalid, the values the stored forms hold when they were never set.
    /// </summary>
    [Serializable]
    public class SummarizedDay
    {
        public SummarizedDay(DateTime day, TimeSpan sleepZoneOffset, double timeZoneOffset)
        {
            Day = day;
            SleepZoneOffset = sleepZoneOffset;
            TimeZoneOffset = timeZoneOffset;
            LastOfDayDeviceDataSource = DeviceDataSource.Invalid;
            LastOfDayTherapyMode = TherapyModes.Invalid;
            IntersectingSessions = new SortedList<DateTime, DaySessionInfo>();
            ConnectTimePOU = new List<AbsoluteTimeDuration>();
            BlowerTimePOU = new List<AbsoluteTimeDuration>();
            DayEvents = new Dictionary<SessionEvents, List<RelativeTimeData>>();
            DayStatistics = new Dictionary<Statistics, float>();
            DaySettings = new Dictionary<Settings, float>();
            DayHistograms = new Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, List<HistogramCounterAtPressureData>>>();
            EventsAtOximetryLevelHistogram = new Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, List<HistogramCountersAtOxygenSaturationData>>>();
        }

        public DateTime Day { get; private set; }

        public TimeSpan SleepZoneOffset { get; private set; }

        public double TimeZoneOffset { get; private set; }

        /// <summary>
        /// Set when the day was found twice in the data.
        /// </summary>
        public bool Suspect { get; set; }

        public float ConnectTimeDuration { get; set; }

        public float BlowerTimeDuration { get; set; }

        /// <summary>
        /// The sessions that fall within the day, keyed by DaySessionInfo.DayRelativeStartTime.
        /// </summary>
        public SortedList<DateTime, DaySessionInfo> IntersectingSessions { get; set; }

        public List<AbsoluteTimeDuration> ConnectTimePOU { get; set; }

        public List<AbsoluteTimeDuration> BlowerTimePOU { get; set; }

        public DeviceDataSource LastOfDayDeviceDataSource { get; set; }

        public TherapyModes LastOfDayTherapyMode { get; set; }

        public Dictionary<SessionEvents, List<RelativeTimeData>> DayEvents { get; set; }

        public Dictionary<Statistics, float> DayStatistics { get; set; }

        public Dictionary<Settings, float> DaySettings { get; set; }

        /// <summary>
        /// Counters by kind, then by whole pressure ((int)Pressure), the key the readers rebuild.
        /// </summary>
        public Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, List<HistogramCounterAtPressureData>>> DayHistograms { get; set; }

        /// <summary>
        /// Counters by kind, then by OximetryLevel, the key the readers rebuild.
        /// </summary>
        public Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, List<HistogramCountersAtOxygenSaturationData>>> EventsAtOximetryLevelHistogram { get; set; }
    }
}
