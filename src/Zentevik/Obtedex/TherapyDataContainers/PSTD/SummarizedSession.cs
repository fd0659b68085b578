/*
 * Holds one session's summary: its SessionInfo plus statistics, settings, events, histograms and
 * two IPAP pressure series. The constructor creates every collection empty, so readers can add to
 * them at once. A reader rebuilding the histograms keys each counter by its whole pressure or its
 * oximetry level.
 */
using System;
using System.Collections.Generic;

namespace Zentevik.Obtedex.TherapyDataContainers.PSTD
{
    /// <summary>
    /// One therapy session, summarized. Its collections start empty.
    /// </summary>
    [Serializable]
    public class SummarizedSession
    {
        public SummarizedSession(SessionInfo information)
        {
            // The given SessionInfo is kept as passed and is not checked for null.
            Information = information;
            SessionStatistics = new Dictionary<Statistics, float>();
            SessionSettings = new Dictionary<Settings, float>();
            SessionEvents = new Dictionary<SessionEvents, List<RelativeTimeData>>();
            // SummarizedDay keeps a list of counters per whole pressure, but a session keeps one
            // counter per key, so adding a second counter at the same pressure through
            // SortedList.Add throws.
            EventsAtPressureHistogram = new Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, HistogramCounterAtPressureData>>();
            EventsAtOximetryLevelHistogram = new Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, HistogramCountersAtOxygenSaturationData>>();
            // The minimum and maximum IPAP series are separate lists of RelativeTimePeriodicData,
            // each series timed from the session start.
            MinIpapPressurePeriodic = new List<RelativeTimePeriodicData>();
            MaxIpapPressurePeriodic = new List<RelativeTimePeriodicData>();
        }

        public SessionInfo Information { get; private set; }

        public Dictionary<Statistics, float> SessionStatistics { get; set; }

        public Dictionary<Settings, float> SessionSettings { get; set; }

        public Dictionary<SessionEvents, List<RelativeTimeData>> SessionEvents { get; set; }

        /// <summary>
        /// Counters by kind, then by whole pressure ((int)Pressure), the key the readers rebuild.
        /// </summary>
        public Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, HistogramCounterAtPressureData>> EventsAtPressureHistogram { get; set; }

        /// <summary>
        /// Counters by kind, then by OximetryLevel, the key the readers rebuild.
        /// </summary>
        public Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, HistogramCountersAtOxygenSaturationData>> EventsAtOximetryLevelHistogram { get; set; }

        public List<RelativeTimePeriodicData> MinIpapPressurePeriodic { get; set; }

        public List<RelativeTimePeriodicData> MaxIpapPressurePeriodic { get; set; }
    }
}
