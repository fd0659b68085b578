using System;
using System.Collections.Generic;

namespace Encore.DAL.Serialization.PSTDv2
{
	/// <summary>
	/// Stores Histogram counter at a pressure
	/// </summary>
	[Serializable]
    public sealed class HistogramCounterAtPressureData : IComparable<HistogramCounterAtPressureData>
    {
        private float pressure;
        private float ipapCount;

        public HistogramCounterAtPressureData(float pressureValue)
        {
            // Every new counter starts with TherapyMode 36 and DeviceDataSourceType 255 until a
            // caller assigns real values; code reading these fields must treat those numbers as
            // the unset state.
            TherapyMode = (byte)Zentevik.Obtedex.TherapyDataContainers.TherapyModes.Invalid;
            DeviceDataSourceType = (byte)Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource.Invalid;
            this.EpapCounterAtPressure = 0;
            // Pressure has no setter, so the bin a counter belongs to is fixed at construction and
            // the sort order from CompareTo stays stable.
            pressure = pressureValue;
        }

        #region Properties
        /// <summary>
        /// Ipap at which the event happen, tis will contain both IPAP 
        /// at MSV & Pressure assist off mode and EPAP + PS during 
        /// PressureAssist on mode
        /// </summary>
        public float Pressure
        {
            get { return pressure; }
        }

        /// <summary>
        /// Counter, during CPAP it will have the counter
        /// </summary>
        public float CpapCounterAtPressure
        {
            // CpapCounterAtPressure and IpapCounterAtPressure share the ipapCount field, so
            // setting either one overwrites the other; only one of the two can hold a value at a
            // time.
            get { return ipapCount; }
            set { ipapCount = value; }
        }

        /// <summary>
        /// IPAP counter for the values recorded during PressureAssist On mode
        /// </summary>
        public float IpapCounterAtPressure
        {
            get { return ipapCount; }
            set { ipapCount = value; }
        }

        /// <summary>
        /// EPAP counter at the IPAP(EPAP + PS), value will be zero for the events during other therapy modes
        /// </summary>
        public float EpapCounterAtPressure
        {
            get;
            set;
        }

        public byte DeviceDataSourceType
        {
            get;
            set;
        }

        public byte TherapyMode
        {
            get;
            set;
        }
        #endregion

        #region IComparable<HistogramCounterAtPressureData> Members

        public int CompareTo(HistogramCounterAtPressureData other)
        {
            // Orders by Pressure alone, so two entries at the same pressure compare equal whatever
            // their counters. Throws NullReferenceException when other is null.
            return Pressure.CompareTo(other.pressure);
        }

        #endregion
    }

    /// <summary>
    /// Counter person seen at given Oximetry level
    /// </summary>
    [Serializable]
    public sealed class HistogramCountersAtOxygenSaturationData
    {
        private int oximetryLevel;

        public HistogramCountersAtOxygenSaturationData(int oximetryValue)
        {
            // DeviceDataSource starts at 255 until a caller sets it; CounterAtOximetryLevel starts
            // at zero by default.
            DeviceDataSource = (byte)Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource.Invalid;
            oximetryLevel = oximetryValue;
        }

        #region Properties
        /// <summary>
        /// Oximetry level percentage. 
        /// </summary>
        public int OximetryLevel
        {
            get { return oximetryLevel; }
        }

        public byte DeviceDataSource
        {
            get;
            set;
        }

        /// <summary>
        /// Time spent at a given OxygenSaturation level
        /// </summary>
        public float CounterAtOximetryLevel
        {
            get;
            set;
        }
        #endregion

        #region IComparable<HistogramCountersAtOxygenSaturationData> Members

        /// <summary>
        /// Matches the IComparable pattern by name only; the class does not declare the interface,
        /// so List.Sort and similar callers will not use this method. Throws on a null argument.
        /// </summary>
        public int CompareTo(HistogramCountersAtOxygenSaturationData other)
        {
            return OximetryLevel.CompareTo(other.OximetryLevel);
        }

        #endregion
    }

    /// <summary>
    /// Summarized TherpayData container.
    /// </summary>
    [Serializable]
    public class PatientSummarizedTherapyDataV2
    {
        public PatientSummarizedTherapyDataV2()
        {
            // Both lists start empty instead of null, so callers can add to them straight away.
            // Because the setters are public, a caller can still replace either list with null.
            SummarizedDays = new List<SummarizedDay>();
            SummarizedSessions = new List<SummarizedSession>();
        }

        #region Properties
        /// <summary>
        /// List of sessions present in the summarized data
        /// </summary>
        public List<SummarizedSession> SummarizedSessions
        {
            get;
            set;
        }

        /// <summary>
        /// List of days present in the summarized data
        /// </summary>
        public List<SummarizedDay> SummarizedDays
        {
            get;
            set;
        }
        #endregion
    }

    /// <summary>
    /// Contains Event/Sample information
    /// </summary>
    [Serializable]
    public class RelativeTimeData
    {
        /// <summary>
        /// The constructor is internal, so only this assembly can create these records.
        /// LocationLogged is internal as well and is kept with the value rather than exposed to
        /// outside callers.
        /// </summary>
        internal RelativeTimeData(uint relativeTimeFromSessionStart, uint duration, float value, Encore.PTD.DataContainers.EventLocationWithinSession locationLogged)
        {
            RelativeTime = relativeTimeFromSessionStart;
            Duration = duration;
            Value = value;
            LocationLogged = locationLogged;
        }

        #region Properties
        /// <summary>
        /// Relative time from session start
        /// </summary>
        public uint RelativeTime
        {
            get;
            set;
        }

        public uint Duration
        {
            get;
            set;
        }

        public float Value
        {
            get;
            set;
        }

        internal Encore.PTD.DataContainers.EventLocationWithinSession LocationLogged
        {
            get;
            set;
        }
        #endregion
    }

    /// <summary>
    /// Contains periodic data for summarized genetic data(Flow,Oximetry signal strength)
    /// </summary>
    [Serializable]
    public class RelativeTimePeriodicData
    {
        public RelativeTimePeriodicData(uint relativeTimeFromSessionStart, uint periodInMSec, int[] periodicData)
        {
            RelativeTime = relativeTimeFromSessionStart;
            Period = periodInMSec;
            // The array is stored by reference, so later changes made by the caller show up in
            // Duration and PeriodicData.
            PeriodicData = periodicData;
        }

        #region Properties
        /// <summary>
        /// Relative time from session start
        /// </summary>
        public uint RelativeTime
        {
            get;
            set;
        }

        public TimeSpan Duration
        {
            // Duration is Period milliseconds times the sample count, for example 40 ms times 250
            // samples gives 10 seconds. The cast to long keeps the product from overflowing uint.
            // Throws when PeriodicData is null.
            get { return TimeSpan.FromMilliseconds((long)Period * PeriodicData.Length); }
        }

        public uint Period
        {
            get;
            set;
        }

        public int[] PeriodicData
        {
            get;
            set;
        }
        #endregion
    }

    /// <summary>
    /// Session related information in a summarized container
    /// </summary>
    [Serializable]
    public class SessionInfo
    {
        /// <summary>
        /// The parameter order (tt, tMode, dataSrc, ...) differs from the field order, so
        /// positional calls must follow this signature. Every value except HasWaveForm,
        /// HasDetailData and ChannelTypes is read-only after construction.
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

        #region Properties
        private byte transport;

        public byte Transport
        {
            get { return transport; }
        }

        private byte therapyMode;

        private string deviceSerialNumber;

        public string DeviceSerialNumber
        {
            get { return deviceSerialNumber; }
        }

        private uint sID;

        /// <summary>
        /// Session Identifier
        /// </summary>
        public uint SessionID
        {
            get { return sID; }
        }

        /// <summary>
        /// Session therapy mode
        /// </summary>
        public byte TherapyMode
        {
            get { return therapyMode; }
        }

        private byte dataSource;

        /// <summary>
        /// Session data source
        /// </summary>
        public byte DataSource
        {
            get { return dataSource; }
        }

        private uint startTime;

        /// <summary>
        /// Start time of the session
        /// </summary>
        public uint StartTime
        {
            get { return startTime; }
        }

        /// <summary>
        /// Indicates if the session has any waveforms
        /// </summary>
        public bool HasWaveForm
        {
            get;
            set;
        }

        /// <summary>
        /// Indicates if the session has incident data, generally true for Visits
        /// </summary>
        public bool HasDetailData
        {
            get;
            set;
        }

        private uint duration;

        /// <summary>
        /// Session duration, for Visits this will be total number of days of visits
        /// </summary>
        public uint Duration
        {
            get { return duration; }
        }
      
        /// <summary>
        /// In absence of channel information, few counter will be affected, like timeOnTherapy(CIRCUIT CONNECTED), blower time
        /// </summary>
        public byte[] ChannelTypes
        {
            // Null or empty channel types can change counters such as time on therapy and blower
            // time for this session.
            get;
            set;
        }
        #endregion
    }

    /// <summary>
    /// Summarized day related data
    /// </summary>
    [Serializable]
    public sealed class SummarizedDay
    {
        private uint day;
        private uint summarizedSleepZoneOffset;
        private float summarizedTimeZoneOffset;

        public SummarizedDay(uint day, uint SleepZone, float TimeZone)
        {
            ConnectTimeDuration = 0;
            BlowerTimeDuration = 0;
            // A day starts with the same unset markers as the pressure histogram, TherapyMode 36
            // and data source 255, until the last session of the day is applied.
            LastOfDayTherapyMode = (byte)Zentevik.Obtedex.TherapyDataContainers.TherapyModes.Invalid;
            LastOfDayDeviceDataSource = (byte)Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource.Invalid;
            summarizedSleepZoneOffset = SleepZone;
            summarizedTimeZoneOffset = TimeZone;
            this.day = day;
        }

        #region Properties
        /// <summary>
        /// Day identfier
        /// </summary>
        public uint Day
        {
            get { return day; }
        }

        /// <summary>
        /// Sleep Zone offset from UTC for that day
        /// </summary>
        public uint SleepZoneOffset
        {
            // The sleep zone offset is unsigned, so it cannot hold a negative offset, while the
            // time zone offset is signed.
            get { return summarizedSleepZoneOffset; }
        }

        /// <summary>
        /// Timezone offset from UTC
        /// </summary>
        public double TimeZoneOffset
        {
            // The value is stored as float and returned widened to double, so it keeps only float
            // precision.
            get { return summarizedTimeZoneOffset; }
        }

        public byte DuplicateType
        {
            get;
            set;
        }

        /// <summary>
        /// Contains parameter information that has events, numbers mentioned in a bitmask order are used to perfrom a look up to get parameter name.
        /// </summary>
        public byte[] DayEventPresenceMap
        {
            get;
            set;
        }

        /// <summary>
        /// Contains data in relative order as parameter present in the bit mask describes
        /// </summary>
        public RelativeTimeData[][] DayEventData
        {
            get;
            set;
        }

        /// <summary>
        /// Defines the sessions that intersect with the current day
        /// </summary>
        public DaySessionInfo[] IntersectingSessions
        {
            get;
            set;
        }

        /// <summary>
        /// Total time on therapy, needs at least 'Flow data' for session calculation
        /// </summary>
        public float ConnectTimeDuration
        {
            get;
            set;
        }

        public float BlowerTimeDuration
        {
            get;
            set;
        }

        public AbsoluteTimeDuration[][] AbsoluteTimeDurationData
        {
            get;
            set;
        }

        /// <summary>
        /// Therapy mode in the last session at that day
        /// </summary>
        public byte LastOfDayTherapyMode
        {
            get;
            set;
        }

        /// <summary>
        /// Data source of the last session in that day
        /// </summary>
        public byte LastOfDayDeviceDataSource
        {
            get;
            set;
        }

        /// <summary>
        /// Contains data in relative order as parameter present in the bit mask describes
        /// </summary>
        public float[] DayStatisticsData
        {
            get;
            set;
        }

        /// <summary>
        /// Contains parameter information that has statistics, numbers mentioned in a bitmask order are used to perfrom a look up to get parameter name.
        /// </summary>
        public byte[] DayStatisticsMap
        {
            get;
            set;
        }

        /// <summary>
        /// Contains data in relative order as parameter present in the bit mask describes
        /// </summary>
        public float[] DaySettingsData
        {
            get;
            set;
        }

        /// <summary>
        /// Contains parameter information that has counter, numbers mentioned in a bitmask order are used to perfrom a look up to get parameter name.
        /// </summary>
        public byte[] DaySettingsMap
        {
            get;
            set;
        }

        /// <summary>
        /// Histogram counters at pressure for events occurred at a particular day
        /// </summary>
        public HistogramCounterAtPressureData[][][] EventsAtPressureHistogramData
        {
            get;
            set;
        }

        /// <summary>
        /// Bitmask for events at counters per pressure histogram available in a day
        /// </summary>
        public byte[] EventsAtPressureHistogramMap
        {
            get;
            set;
        }

        /// <summary>
        /// Histogram counters at oximetry level for events occurred at a particular day
        /// </summary>
        public HistogramCountersAtOxygenSaturationData[][][] EventAtOximetryLevelHistogramData
        {
            get;
            set;
        }

        /// <summary>
        /// Bitmask for events at counters per oximetry level available in a day
        /// </summary>
        public byte[] EventsAtOximetryLevelHistogramMap
        {
            get;
            set;
        }
        #endregion
    }

    /// <summary>
    /// Session level summarized data
    /// </summary>
    [Serializable]
    public sealed class SummarizedSession
    {
        private SessionInfo sInfo;

        public SummarizedSession(SessionInfo info)
        {
            // The info object is kept by reference and cannot be replaced later. A null info is
            // accepted here and only fails when Information is used.
            sInfo = info;
        }

        #region Properties
        /// <summary>
        /// Session information
        /// </summary>
        public SessionInfo Information
        {
            get { return sInfo; }
        }

        /// <summary>
        /// Contains event data in relative order as parameter present in the bit mask describes
        /// </summary>
        public RelativeTimeData[][] SessionEventData
        {
            get;
            set;
        }

        /// <summary>
        /// Contains parameter information that has events, numbers mentioned in a bitmask order are used to perfrom a look up to get parameter name.
        /// </summary>
        public byte[] SessionEventTypeMap
        {
            get;
            set;
        }

        /// <summary>
        /// Contains statistics data in relative order as parameter present in the bit mask describes
        /// </summary>
        public float[] SessionStatisticsData
        {
            get;
            set;
        }

        /// <summary>
        /// Contains parameter information that has statistics, numbers mentioned in a bitmask order are used to perfrom a look up to get parameter name.
        /// </summary>
        public byte[] SessionStatisticsMap
        {
            get;
            set;
        }

        /// <summary>
        /// Contains settings data in relative order as parameter present in the bit mask describes
        /// </summary>
        public float[] SessionSettingsData
        {
            get;
            set;
        }

        /// <summary>
        /// Contains parameter information that has counters, numbers mentioned in a bitmask order are used to perfrom a look up to get parameter name.
        /// </summary>
        public byte[] SessionSettingsMap
        {
            get;
            set;
        }

        /// <summary>
        /// Contains data from periodic genetic data in relative order as parameter present in the bit mask describes
        /// </summary>
        public RelativeTimePeriodicData[][] RelativeTimePeriodicData
        {
            get;
            set;
        }

        /// <summary>
        /// Histogram counters at pressure for events occurred during a particular session
        /// </summary>
        public HistogramCounterAtPressureData[][] EventsAtPressureHistogramData
        {
            get;
            set;
        }

        /// <summary>
        /// Bitmask for events at counters per pressure histogram available in a session
        /// </summary>
        public byte[] EventsAtPressureHistogramMap
        {
            get;
            set;
        }

        /// <summary>
        /// Histogram counters at oximetry level for events occurred at a particular session
        /// </summary>
        public HistogramCountersAtOxygenSaturationData[][] EventAtOximetryLevelHistogramData
        {
            get;
            set;
        }

        /// <summary>
        /// Bitmask for events at counters per oximetry level available in a session
        /// </summary>
        public byte[] EventsAtOximetryLevelHistogramMap
        {
            get;
            set;
        }
        #endregion
    }
}
