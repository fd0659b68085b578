/*
 * Defines serializable containers for a patient's summarized therapy data: a root object holds a
 * list of per-day summaries and a list of per-session summaries. Each SummarizedSession wraps a
 * SessionInfo fixed at construction, plus arrays of statistics, settings, events, periodic samples
 * and pressure histograms set through properties. SummarizedDay holds similar arrays for one day,
 * plus the sessions that intersect it. Apart from storage, the code computes little:
 * HistogramCounterAtPressureData orders itself by pressure, and RelativeTimePeriodicData derives
 * its Duration from the period and the sample count. Every array starts null until a setter
 * assigns it.
 */
using System;
using System.Collections.Generic;
using Encore.PTD.DataContainers;
using Encore.Utilities;

namespace Encore.DAL.Serialization.PSTDv1
{
    /// <summary>
    /// Runtime formatters that honor [Serializable] write the private fields, not the properties.
    /// Renaming or retyping a field therefore changes the stored form that existing data must
    /// match.
    /// </summary>
    [Serializable]
    public sealed class HistogramCounterAtPressureData : IComparable<HistogramCounterAtPressureData>
    {
        /// <summary>
        /// Pressure is set only by the constructor and has no setter, so an instance's sort key
        /// cannot change after it is created.
        /// </summary>
        float pressure = 0f;
        float ipapCount = 0f;
        float epapCount = 0f;
        /// <summary>
        /// Until a setter assigns them, the source and mode bytes hold the enum member named
        /// Invalid, cast to byte.
        /// </summary>
        byte deviceDataSource = (byte)Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource.Invalid;
        byte therapyMode = (byte)Zentevik.Obtedex.TherapyDataContainers.TherapyModes.Invalid;

        public HistogramCounterAtPressureData(float pressureValue)
        {
            this.pressure = pressureValue;
        }

        public float Pressure
        {
            get { return pressure; }
        }

        /// <summary>
        /// This property reads and writes the same ipapCount field as IpapCounterAtPressure.
        /// Writing either one changes the value that both report.
        /// </summary>
        public float CpapCounterAtPressure
        {
            get { return ipapCount; }
            set { ipapCount = value; }
        }

        public float IpapCounterAtPressure
        {
            get { return ipapCount; }
            set { ipapCount = value; }
        }

        public float EpapCounterAtPressure
        {
            get { return epapCount; }
            set { epapCount = value; }
        }

        public byte DeviceDataSourceType
        {
            get { return deviceDataSource; }
            set { deviceDataSource = value; }
        }
        public byte TherapyMode
        {
            get
            {
                return therapyMode;
            }
            set
            {
                therapyMode = value;
            }
        }

        #region IComparable<HistogramCounterAtPressureData> Members

        /// <summary>
        /// Orders by pressure alone, using float.CompareTo. Comparing 8.0 with 10.5 gives a
        /// negative result, so sorting a list of these puts lower pressures first. NaN sorts before
        /// every other value. Counts, mode and source play no part, so two entries at the same
        /// pressure compare as equal. The argument must not be null, because other.pressure is
        /// dereferenced.
        /// </summary>
        public int CompareTo(HistogramCounterAtPressureData other)
        {
            return this.pressure.CompareTo(other.pressure);
        }

        #endregion
    }

    /// <summary>
    /// Root container for one patient's summarized data: per-day and per-session summaries kept in
    /// two independent lists.
    /// </summary>
    [Serializable]
    public class PatientSummarizedTherapyDataV1
    {
        /// <summary>
        /// Both lists start empty rather than null, so a new instance can be enumerated at once. A
        /// setter can still replace either list with null.
        /// </summary>
        List<SummarizedDay> m_summarizedDays = new List<SummarizedDay>();
        List<SummarizedSession> m_summarizedSessions = new List<SummarizedSession>();

        public PatientSummarizedTherapyDataV1()
        {
        }

        /// <summary>
        /// The getter returns the stored list itself, so Add or Remove on the result changes this
        /// object's contents.
        /// </summary>
        public List<SummarizedSession> SummarizedSessions
        {
            get { return m_summarizedSessions; }
            set { m_summarizedSessions = value; }
        }

        public List<SummarizedDay> SummarizedDays
        {
            get { return m_summarizedDays; }
            set { m_summarizedDays = value; }
        }
    }

    /// <summary>
    /// One logged event: when it happened relative to its session's start, how long it lasted, a
    /// value, and where in the session it was logged.
    /// </summary>
    [Serializable]
    public class RelativeTimeData
    {
        uint relativeTimeFromSessionStart = 0;
        uint duration = 0;
        float eventValue = 0;
        /// <summary>
        /// The location defaults to Unknown, but every constructor call supplies it explicitly.
        /// </summary>
        EventLocationWithinSession locationLogged = EventLocationWithinSession.Unknown;

        /// <summary>
        /// The constructor is internal, so only code in this assembly can create these events.
        /// Public code can only change them through the setters.
        /// </summary>
        internal RelativeTimeData(uint relativeTimeFromSessionStart, uint duration, float value, EventLocationWithinSession locationLogged)
        {
            this.relativeTimeFromSessionStart = relativeTimeFromSessionStart;
            this.duration = duration;
            this.eventValue = value;
            this.locationLogged = locationLogged;
        }

        public uint RelativeTime
        {
            get
            {
                return relativeTimeFromSessionStart;
            }
            set
            {
                relativeTimeFromSessionStart = value;
            }
        }

        public uint Duration
        {
            get
            {
                return duration;
            }
            set
            {
                duration = value;
            }
        }

        public float Value
        {
            get
            {
                return eventValue;
            }
            set
            {
                eventValue = value;
            }
        }

        /// <summary>
        /// This property is internal, unlike the others, so code outside the assembly can neither
        /// read nor change the logged location.
        /// </summary>
        internal EventLocationWithinSession LocationLogged
        {
            get
            {
                return locationLogged;
            }
            set
            {
                locationLogged = value;
            }
        }
    }

    /// <summary>
    /// A run of evenly spaced integer samples starting at a time relative to the session start. Its
    /// time span is derived from the period and the sample count, not stored.
    /// </summary>
    [Serializable]
    public class RelativeTimePeriodicData
    {
        uint relativeTimeFromSessionStart = 0;
        uint periodInMilliSeconds = 0;
        /// <summary>
        /// The sample array is kept by reference, not copied, so changes the caller makes to the
        /// array show up here, and in Duration.
        /// </summary>
        int[] data = null;

        public RelativeTimePeriodicData(uint relativeTimeFromSessionStart, uint periodInMSec, int[] periodicData)
        {
            this.relativeTimeFromSessionStart = relativeTimeFromSessionStart;
            this.periodInMilliSeconds = periodInMSec;
            this.data = periodicData;
        }

        public uint RelativeTime
        {
            get
            {
                return relativeTimeFromSessionStart;
            }
            set
            {
                relativeTimeFromSessionStart = value;
            }
        }

        /// <summary>
        /// Recomputed on every read, so it follows any later change to Period or PeriodicData. It
        /// throws NullReferenceException while PeriodicData is null.
        /// </summary>
        public TimeSpan Duration
        {
            get
            {
                // Multiplying a uint by an int promotes both to long, so the product cannot
                // overflow. For example, a 200 ms period with 300 samples gives 60000 ms, which is
                // one minute.
                return TimeSpan.FromMilliseconds(periodInMilliSeconds * data.Length);
            }
        }

        public uint Period
        {
            get
            {
                return periodInMilliSeconds;
            }
            set
            {
                periodInMilliSeconds = value;
            }
        }

        public int[] PeriodicData
        {
            get
            {
                return data;
            }
            set
            {
                data = value;
            }
        }
    }

    /// <summary>
    /// Identity and header facts for one session. Everything except the two Has… flags is fixed by
    /// the constructor and exposed read-only.
    /// </summary>
    [Serializable]
    public class SessionInfo
    {
        byte transport;
        byte therapyMode;
        byte dataSource;
        uint startTime = 0;
        string deviceSerialNumber = null;
        /// <summary>
        /// Both flags start false and change only through their setters; the constructor never sets
        /// them.
        /// </summary>
        bool hasDetail = false;
        bool hasWaveForm = false;
        uint duration = 0;
        uint sID = 0;

        /// <summary>
        /// The first parameter, tt, is stored as Transport. The raw bytes for transport, mode and
        /// data source are kept as given, without any check.
        /// </summary>
        public SessionInfo(byte tt, byte tMode, byte dataSrc, string serialNumber, uint start, uint duration, uint sID)
        {
            this.therapyMode = tMode;
            this.dataSource = dataSrc;
            this.deviceSerialNumber = serialNumber;
            this.startTime = start;
            this.duration = duration;
            this.sID = sID;
            this.transport = tt;
        }

        public byte Transport
        {
            get
            {
                return transport;
            }
        }

        public string DeviceSerialNumber
        {
            get
            {
                return deviceSerialNumber;
            }
        }

        public uint SessionID
        {
            get
            {
                return sID;
            }
        }

        public byte TherapyMode
        {
            get
            {
                return therapyMode;
            }
        }

        public byte DataSource
        {
            get
            {
                return dataSource;
            }
        }

        public uint StartTime
        {
            get
            {
                return startTime;
            }
        }

        public bool HasWaveForm
        {
            get
            {
                return hasWaveForm;
            }
            set
            {
                hasWaveForm = value;
            }
        }

        public bool HasDetailData
        {
            get
            {
                return hasDetail;
            }
            set
            {
                hasDetail = value;
            }
        }

        public uint Duration
        {
            get
            {
                return duration;
            }
        }
    }

    /// <summary>
    /// A single day's summary. It holds the sessions that overlap the day, day-level statistics and
    /// settings with their maps, connect and blower durations, per-day events, absolute-time
    /// durations, and a pressure histogram.
    /// </summary>
    [Serializable]
    public sealed class SummarizedDay
    {
        uint day;
        byte duplicateType;
        uint summarizedSleepZoneOffset;
        /// <summary>
        /// The time-zone offset is stored as a float but exposed as a double by TimeZoneOffset.
        /// Precision is limited to what the float held.
        /// </summary>
        float summarizedTimeZoneOffset;
        DaySessionInfo[] sessionsIntersectingDay;
        float[] statisticsData;
        byte[] statisticsMap;
        float[] settingsData;
        byte[] settingsMap;
        float connectTimeDuration;
        float blowerTimeDuration;
        /// <summary>
        /// Jagged arrays: each inner array can have its own length or be null. Nothing in this
        /// class checks their shape.
        /// </summary>
        AbsoluteTimeDuration[][] absoluteTimeDurationData;
        byte[] eventPresenceMap;
        RelativeTimeData[][] dayEventData;
        byte[] histogramCounterTypeMap;
        /// <summary>
        /// The histogram has one more level of nesting than SummarizedSession's, which is
        /// HistogramCounterAtPressureData[][].
        /// </summary>
        HistogramCounterAtPressureData[][][] histogramData;
        byte lastOfDayTherapyMode = (byte)Zentevik.Obtedex.TherapyDataContainers.TherapyModes.Invalid;
        byte lastOfDayDeviceDataSource = (byte)Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource.Invalid;


        public SummarizedDay(uint day, uint SleepZone, float TimeZone)
        {
            summarizedSleepZoneOffset = SleepZone;
            summarizedTimeZoneOffset = TimeZone;
            this.day = day;
        }

        public uint Day
        {
            get
            {
                return day;
            }
        }

        public byte DuplicateType
        {
            get
            {
                return duplicateType;
            }
            set
            {
                duplicateType = value;
            }
        }

        public uint SleepZoneOffset
        {
            get
            {
                return summarizedSleepZoneOffset;
            }
        }

        /// <summary>
        /// Converting float to double here is implicit and exact, so the returned value is exactly
        /// the stored float.
        /// </summary>
        public double TimeZoneOffset
        {
            get
            {
                return summarizedTimeZoneOffset;
            }
        }

        public byte[] DayEventPresenceMap
        {
            get
            {
                return eventPresenceMap;
            }
            set
            {
                eventPresenceMap = value;
            }
        }

        public RelativeTimeData[][] DayEventData
        {
            get
            {
                return dayEventData;
            }
            set
            {
                dayEventData = value;
            }
        }

        public DaySessionInfo[] IntersectingSessions
        {
            get
            {
                return sessionsIntersectingDay;
            }
            set
            {
                sessionsIntersectingDay = value;
            }
        }

        public float ConnectTimeDuration
        {
            get
            {
                return connectTimeDuration;
            }
            set
            {
                connectTimeDuration = value;
            }
        }

        public float BlowerTimeDuration
        {
            get
            {
                return blowerTimeDuration;
            }
            set
            {
                blowerTimeDuration = value;
            }
        }

        public AbsoluteTimeDuration[][] AbsoluteTimeDurationData
        {
            get
            {
                return absoluteTimeDurationData;
            }
            set
            {
                absoluteTimeDurationData = value;
            }
        }

        public byte LastOfDayTherapyMode
        {
            get
            {
                return lastOfDayTherapyMode;
            }
            set
            {
                lastOfDayTherapyMode = value;
            }
        }
        public byte LastOfDayDeviceDataSource
        {
            get
            {
                return lastOfDayDeviceDataSource;
            }
            set
            {
                lastOfDayDeviceDataSource = value;
            }
        }

        /// <summary>
        /// Each data array is paired with a separate byte map, for statistics, settings, events and
        /// histograms. The two halves of a pair are set independently, and nothing here checks that
        /// they agree in length or content.
        /// </summary>
        public float[] DayStatisticsData
        {
            get
            {
                return statisticsData;
            }
            set
            {
                statisticsData = value;
            }
        }

        public byte[] DayStatisticsMap
        {
            get
            {
                return statisticsMap;
            }
            set
            {
                statisticsMap = value;
            }
        }

        public float[] DaySettingsData
        {
            get
            {
                return settingsData;
            }
            set
            {
                settingsData = value;
            }
        }

        public byte[] DaySettingsMap
        {
            get
            {
                return settingsMap;
            }
            set
            {
                settingsMap = value;
            }
        }

        /// <summary>
        /// These setters store the caller's arrays by reference. Later changes to those arrays show
        /// up in this day's data.
        /// </summary>
        public HistogramCounterAtPressureData[][][] EventsAtPressureHistogramData
        {
            get
            {
                return histogramData;
            }
            set
            {
                histogramData = value;
            }
        }

        public byte[] EventsAtPressureHistogramMap
        {
            get
            {
                return histogramCounterTypeMap;
            }
            set
            {
                histogramCounterTypeMap = value;
            }
        }
    }

    /// <summary>
    /// A single session's summary. Its SessionInfo is fixed at construction, and its event,
    /// statistics, settings, periodic and histogram arrays are set through properties.
    /// </summary>
    [Serializable]
    public sealed class SummarizedSession
    {
        SessionInfo sInfo;
        byte[] eventPresenceMap;
        RelativeTimeData[][] sessionEventData;
        float[] statisticsData;
        byte[] statisticsMap;
        float[] settingsData;
        byte[] settingsMap;
        byte[] histogramCounterTypeMap;
        HistogramCounterAtPressureData[][] histogramData;
        RelativeTimePeriodicData[][] rtdPeriodicData;

        /// <summary>
        /// No null check is made, so Information returns whatever was passed in, null included.
        /// </summary>
        public SummarizedSession(SessionInfo info)
        {
            sInfo = info;
        }

        public SessionInfo Information
        {
            get
            {
                return sInfo;
            }
        }

        public RelativeTimeData[][] SessionEventData
        {
            get
            {
                return sessionEventData;
            }
            set
            {
                sessionEventData = value;
            }
        }

        public byte[] SessionEventTypeMap
        {
            get
            {
                return eventPresenceMap;
            }
            set
            {
                eventPresenceMap = value;
            }
        }

        public float[] SessionStatisticsData
        {
            get
            {
                return statisticsData;
            }
            set
            {
                statisticsData = value;
            }
        }

        public byte[] SessionStatisticsMap
        {
            get
            {
                return statisticsMap;
            }
            set
            {
                statisticsMap = value;
            }
        }

        public float[] SessionSettingsData
        {
            get
            {
                return settingsData;
            }
            set
            {
                settingsData = value;
            }
        }

        public byte[] SessionSettingsMap
        {
            get
            {
                return settingsMap;
            }
            set
            {
                settingsMap = value;
            }
        }

        /// <summary>
        /// This property shares its name with the RelativeTimePeriodicData type. Inside this class,
        /// that name refers to the property wherever a member lookup applies.
        /// </summary>
        public RelativeTimePeriodicData[][] RelativeTimePeriodicData
        {
            get
            {
                return rtdPeriodicData;
            }
            set
            {
                rtdPeriodicData = value;
            }
        }

        /// <summary>
        /// Each inner array is a list of pressure buckets. Sorting it with List or Array sort uses
        /// CompareTo and orders the buckets by ascending pressure.
        /// </summary>
        public HistogramCounterAtPressureData[][] EventsAtPressureHistogramData
        {
            get
            {
                return histogramData;
            }
            set
            {
                histogramData = value;
            }
        }

        public byte[] EventsAtPressureHistogramMap
        {
            get
            {
                return histogramCounterTypeMap;
            }
            set
            {
                histogramCounterTypeMap = value;
            }
        }
    }
}
