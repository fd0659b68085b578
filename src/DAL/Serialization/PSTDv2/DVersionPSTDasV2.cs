/*
 * Converts patient summarized therapy data read in its version-2 stored layout into the
 * unversioned PSTD container types, and reports the outcome as an EncoreSerializationStatus. Three
 * public RemoveVersioning overloads accept a whole patient record, a single day or a single
 * session. Each one rejects null input, hands off to the private Dversion helpers, and turns any
 * thrown exception into Failure_Versioning. The helpers rebuild the V2 layout of parallel arrays,
 * in which a byte map names the enum key for each row of a data array, as dictionaries and sorted
 * lists. Along the way they turn seconds into TimeSpan and time structures into DateTime, and
 * recast enums by numeric value. A day or session is handed back only after every one of its
 * sections has converted.
 */
using System;
using System.Collections.Generic;
using Encore.Utilities;
using Zentevik.Obtedex.TherapyDataContainers.Base;
using Zentevik.Obtedex.TherapyDataContainers.PTD;
using Zentevik.Obtedex.TherapyDataContainers.PSTD;

namespace Encore.DAL.Serialization.PSTDv2
{
    using PSTD = Zentevik.Obtedex.TherapyDataContainers.PSTD;

    /// <summary>
    /// Only the two interface properties are instance members; every conversion method is static,
    /// and the methods share no state.
    /// </summary>
    class DVersionPSTDasV2 : IVersionEncoreTypes
    {
        #region IVersionEncoreTypes Members

        /// <summary>
        /// Fixed at 2; together with Type it identifies the stored data format that this class
        /// converts.
        /// </summary>
        public int Version
        {
            get { return 2; }
        }

        /// <summary>
        /// Always reports PatientSummarizedTherapyData, the stored data type handled by the three
        /// RemoveVersioning overloads below.
        /// </summary>
        public Zentevik.Obtedex.TherapyDataContainers.Base.StoredTherapyDataTypes Type
        {
            get
            {
                return Zentevik.Obtedex.TherapyDataContainers.Base.StoredTherapyDataTypes.PatientSummarizedTherapyData;
            }
        }

        #endregion

        #region Struct to D-Versioned SummarizedSession

        /// <summary>
        /// Converts one V2 summarized session. Null input returns Failure_BadInputData before the
        /// try is entered. A false result from DversionTheSummarizedSession, for example when a
        /// statistics map is null, gives Failure_Versioning. So does any exception thrown during
        /// conversion, such as an out-of-range row index. dVersioned is non-null only when Success
        /// is returned.
        /// </summary>
        public static Encore.DAL.Serialization.EncoreSerializationStatus RemoveVersioning(SummarizedSession pstdV2SummarizedSession, out Zentevik.Obtedex.TherapyDataContainers.PSTD.SummarizedSession dVersioned)
        {
            EncoreSerializationStatus status = EncoreSerializationStatus.Unknown;

            // Assigned before any return, so every failure path leaves the out parameter null,
            // including the caught exception.
            dVersioned = null;

            if (null == pstdV2SummarizedSession)
            {
                return EncoreSerializationStatus.Failure_BadInputData;
            }

            try
            {
                PSTD.SummarizedSession peek;

                if (DversionTheSummarizedSession(pstdV2SummarizedSession, out peek))
                {
                    dVersioned = peek;
                    status = EncoreSerializationStatus.Success;
                }
                else
                {
                    status = EncoreSerializationStatus.Failure_Versioning;
                }
            }
            catch (Exception)
            {
                status = Encore.DAL.Serialization.EncoreSerializationStatus.Failure_Versioning;
            }

            return status;
        }
        #endregion

        #region PSTD_asV2 to PSTD

        /// <summary>
        /// Day counterpart of the session overload, with the same status rules. A day fails when
        /// any of its required arrays or maps is null, or when one of its sections does not
        /// convert; see DversionTheSummarizedDay.
        /// </summary>
        public static Encore.DAL.Serialization.EncoreSerializationStatus RemoveVersioning(SummarizedDay pstdV2SummarizedDay, out Zentevik.Obtedex.TherapyDataContainers.PSTD.SummarizedDay dVersioned)
        {
            EncoreSerializationStatus status = EncoreSerializationStatus.Unknown;

            dVersioned = null;

            if (null == pstdV2SummarizedDay)
            {
                return EncoreSerializationStatus.Failure_BadInputData;
            }

            try
            {
                PSTD.SummarizedDay peek;
                if (DversionTheSummarizedDay(pstdV2SummarizedDay, out peek))
                {
                    dVersioned = peek;
                    status = EncoreSerializationStatus.Success;
                }
                else
                {
                    status = EncoreSerializationStatus.Failure_Versioning;
                }
            }
            catch (Exception)
            {
                status = Encore.DAL.Serialization.EncoreSerializationStatus.Failure_Versioning;
            }

            return status;
        }

        /// <summary>
        /// Converts the whole V2 patient record. Days and sessions are each optional: this code
        /// leaves the matching property of the new PSTD object unassigned when a list is null. A
        /// non-null list must convert completely. A failure in either list returns
        /// Failure_Versioning at once and drops the partly built object, so pstd is set only on
        /// Success.
        /// </summary>
        public static Encore.DAL.Serialization.EncoreSerializationStatus RemoveVersioning(PatientSummarizedTherapyDataV2 pstdV2, out Zentevik.Obtedex.TherapyDataContainers.PSTD.PatientSummarizedTherapyData pstd)
        {
            EncoreSerializationStatus status = EncoreSerializationStatus.Unknown;

            pstd = null;

            if (null == pstdV2)
            {
                return EncoreSerializationStatus.Failure_BadInputData;
            }

            try
            {
                // Create the output object
                PSTD.PatientSummarizedTherapyData peek = new PSTD.PatientSummarizedTherapyData();

                // Start versioning
                if (null != pstdV2.SummarizedDays)
                {
                    SortedList<System.DateTime, Zentevik.Obtedex.TherapyDataContainers.PSTD.SummarizedDay> nV;

                    // Returning from inside the try skips the final assignment and leaves pstd
                    // null. A repeated day date makes SortedList.Add throw instead, and that
                    // exception ends in the catch below with the same status.
                    if (false == DversionSummarizedDays(pstdV2.SummarizedDays, out nV))
                    {
                        return Encore.DAL.Serialization.EncoreSerializationStatus.Failure_Versioning;
                    }
                
                    // Success!
                    peek.SummarizedDays = nV;
                }

                if (null != pstdV2.SummarizedSessions)
                {
                    SortedList<System.DateTime, Zentevik.Obtedex.TherapyDataContainers.PSTD.SummarizedSession> nV;

                    // Reached only after every day has converted. A session failure still discards
                    // the days already converted, because peek is never handed out.
                    if (false == DversionSummarizedSessions(pstdV2.SummarizedSessions, out nV))
                    {
                        return Encore.DAL.Serialization.EncoreSerializationStatus.Failure_Versioning;
                    }

                    // Success!
                    peek.SummarizedSessions = nV;
                }

                // Success!
                pstd = peek;
                status = EncoreSerializationStatus.Success;
            }
            catch (Exception)
            {
                status = Encore.DAL.Serialization.EncoreSerializationStatus.Failure_Versioning;
            }

            return status;
        }


        /// <summary>
        /// Builds a date-ordered list of converted days, keyed by each converted day's Day value. A
        /// null list returns false. An empty list gives true and an empty SortedList. The first day
        /// whose conversion returns false aborts the whole list, returning false with a null
        /// output.
        /// </summary>
        private static bool DversionSummarizedDays(List<SummarizedDay> pstdV2SummarizedDays, out SortedList<DateTime, PSTD.SummarizedDay> dVersioned)
        {
            bool success = false;

            dVersioned = null;

            if (null != pstdV2SummarizedDays)
            {
                SortedList<System.DateTime, Zentevik.Obtedex.TherapyDataContainers.PSTD.SummarizedDay> t_SummarizedDays = new SortedList<System.DateTime, Zentevik.Obtedex.TherapyDataContainers.PSTD.SummarizedDay>();
                foreach (SummarizedDay pstdV2SummarizedDay in pstdV2SummarizedDays)
                {
                    // A null day is skipped, so it neither fails the list nor adds a key.
                    if (null != pstdV2SummarizedDay)
                    {
                        PSTD.SummarizedDay peek = null;
                        
                        if (false == DversionTheSummarizedDay(pstdV2SummarizedDay, out peek))
                        {
                            return false; // Defensive coding.  Terminate parsing
                        }
                        // SortedList.Add throws ArgumentException when two days convert to the
                        // same Day key. The exception passes up to the catch in RemoveVersioning.
                        t_SummarizedDays.Add(peek.Day, peek);
                    }
                }

                dVersioned = t_SummarizedDays;
                success = true;
            }

            return success;
        }

        /// <summary>
        /// Rebuilds a day's events-at-pressure histogram. histogramData is indexed
        /// [counter][bin][entry] and runs parallel to histogramCounterMap: the byte at index i is
        /// cast to the counter identifier for histogramData[i]. Each counter gets a SortedList of
        /// bins, and each bin is a list of entries. The method always returns true; a short outer
        /// array or a null inner array throws rather than returning false.
        /// </summary>
        private static bool DversionDayHistogram(HistogramCounterAtPressureData[][][] histogramData, byte[] histogramCounterMap, Dictionary<PSTD.HistogramCounterAtMeasuredValue, SortedList<int, List<PSTD.HistogramCounterAtPressureData>>> histogram)
        {
            bool success = true;

            // The map's length drives the loop, not histogramData's. With a 3-byte map,
            // histogramData needs at least 3 rows or the index throws; any extra rows are ignored.
            for (int histogramMapIndex = 0; histogramMapIndex < histogramCounterMap.Length; histogramMapIndex++)
            {
                // Extract the counter identifier
                PSTD.HistogramCounterAtMeasuredValue counterIdentifier = (PSTD.HistogramCounterAtMeasuredValue)histogramCounterMap[histogramMapIndex];
                int pressureDataCount = histogramData[histogramMapIndex].Length;

                // Create a sorted list that will hold the pressure keyed 
                SortedList<int, List<PSTD.HistogramCounterAtPressureData>> pressureBins = new SortedList<int, List<PSTD.HistogramCounterAtPressureData>>();
                // Holds the int-cast pressure of the latest entry read, and becomes the bin's key
                // after the inner foreach; for entries with pressures 8 and 9, the bin is stored
                // under 9. The value carries over between bins, but it is only used once a bin has
                // at least one entry, so an empty bin never reuses the previous key.
                int lastPressureBin = 0;

                // Loop through the data for the specified counter identifier
                for (int pressureDataListIndex = 0; pressureDataListIndex < pressureDataCount; pressureDataListIndex++)
                {
                    List<PSTD.HistogramCounterAtPressureData> pressureEntries = new List<PSTD.HistogramCounterAtPressureData>();

                    // Loop through the data for the specific pressure bin
                    foreach (HistogramCounterAtPressureData histogramCounterAtPressureDataV2 in histogramData[histogramMapIndex][pressureDataListIndex])
                    {
                        lastPressureBin = (int)histogramCounterAtPressureDataV2.Pressure;

                        // Each V2 entry becomes a new PSTD object built from its pressure, and the
                        // CPAP, EPAP and IPAP counters are copied unchanged.
                        PSTD.HistogramCounterAtPressureData t_histogramCounterAtPressureData = new PSTD.HistogramCounterAtPressureData(histogramCounterAtPressureDataV2.Pressure);

                        // Make sure to set the counts for each histogram type
                        t_histogramCounterAtPressureData.CpapCounterAtPressure = histogramCounterAtPressureDataV2.CpapCounterAtPressure;
                        t_histogramCounterAtPressureData.EpapCounterAtPressure = histogramCounterAtPressureDataV2.EpapCounterAtPressure;
                        t_histogramCounterAtPressureData.IpapCounterAtPressure = histogramCounterAtPressureDataV2.IpapCounterAtPressure;

                        // Data source and therapy mode
                        t_histogramCounterAtPressureData.DeviceDataSource = (Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource)((int)histogramCounterAtPressureDataV2.DeviceDataSourceType);
                        // Both enum fields are converted through int, so each value keeps its
                        // number, not its name, in the PSTD enum.
                        t_histogramCounterAtPressureData.TherapyMode = (Zentevik.Obtedex.TherapyDataContainers.TherapyModes)((int)histogramCounterAtPressureDataV2.TherapyMode);

                        pressureEntries.Add(t_histogramCounterAtPressureData);
                    }

                    // The indexer replaces any list already stored under the same key; it does not
                    // throw on a repeated key. An empty bin has no key of its own and no counts, so
                    // it is skipped, as the writer does.
                    if (pressureEntries.Count > 0)
                    {
                        pressureBins[lastPressureBin] = pressureEntries;
                    }
                }

                // The indexer, unlike Add, replaces the bins of a counter identifier that appears
                // twice in the map, so the later row wins.
                histogram[counterIdentifier] = pressureBins;
            }

            // Success!
            return success;
        }
        /// <summary>
        /// Oximetry counterpart of DversionDayHistogram, with the same rules. The map and data
        /// arrays are parallel and the map's length drives the loop. A bin is keyed by its last
        /// entry's oximetry level, and an empty bin is skipped. Repeated keys overwrite. Always
        /// returns true.
        /// </summary>
        private static bool DversionDayOximetryHistogram(HistogramCountersAtOxygenSaturationData[][][] oximetryHistogramData, byte[] histogramCounterMap, Dictionary<PSTD.HistogramCounterAtMeasuredValue, SortedList<int, List<PSTD.HistogramCountersAtOxygenSaturationData>>> oximetryHistogram)
        {
            bool success = true;

            // Loop through each of the histogram counters (counter identifier)
            for (int histogramMapIndex = 0; histogramMapIndex < histogramCounterMap.Length; histogramMapIndex++)
            {
                // Extract the counter identifier
                PSTD.HistogramCounterAtMeasuredValue counterIdentifier = (PSTD.HistogramCounterAtMeasuredValue)histogramCounterMap[histogramMapIndex];
                int oximetryDataCount = oximetryHistogramData[histogramMapIndex].Length;

                // Create a sorted list that will hold the oximetry level keyed 
                SortedList<int, List<PSTD.HistogramCountersAtOxygenSaturationData>> oximetryBins = new SortedList<int, List<PSTD.HistogramCountersAtOxygenSaturationData>>();
                // As in the pressure version, this key is only read after a bin has produced an
                // entry, so an empty bin cannot inherit the previous bin's level.
                int lastOximetryBin = 0;

                // Loop through the data for the specified counter identifier
                for (int oximetryDataListIndex = 0; oximetryDataListIndex < oximetryDataCount; oximetryDataListIndex++)
                {
                    List<PSTD.HistogramCountersAtOxygenSaturationData> oximetryEntries = new List<PSTD.HistogramCountersAtOxygenSaturationData>();

                    // Loop through the data for the specific oximetry bin
                    foreach (HistogramCountersAtOxygenSaturationData histogramCountersAtOxygenSaturationDataV2 in oximetryHistogramData[histogramMapIndex][oximetryDataListIndex])
                    {
                        // The level is stored as the key without a cast, unlike the int cast the
                        // pressure histogram applies to Pressure.
                        lastOximetryBin = histogramCountersAtOxygenSaturationDataV2.OximetryLevel;

                        PSTD.HistogramCountersAtOxygenSaturationData peek = new PSTD.HistogramCountersAtOxygenSaturationData(histogramCountersAtOxygenSaturationDataV2.OximetryLevel);
                        peek.CounterAtOximetryLevel = histogramCountersAtOxygenSaturationDataV2.CounterAtOximetryLevel;
                        peek.DeviceDataSource = (Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource)((int)histogramCountersAtOxygenSaturationDataV2.DeviceDataSource);

                        oximetryEntries.Add(peek);
                    }

                    if (oximetryEntries.Count > 0)
                    {
                        oximetryBins[lastOximetryBin] = oximetryEntries;
                    }
                }

                oximetryHistogram[counterIdentifier] = oximetryBins;
            }

            // Success!
            return success;
        }

        /// <summary>
        /// Converts one V2 day. The header fields are set first. Then each section is checked in
        /// turn: intersecting sessions, time-duration data, events, statistics, settings, pressure
        /// histogram and oximetry histogram. A null array or map in any section, or a false from
        /// its helper, returns false with a null output. A null input also returns false.
        /// </summary>
        private static bool DversionTheSummarizedDay(SummarizedDay versionedSummarizedDay, out PSTD.SummarizedDay DversionedSummarizedDay)
        {
            bool success = false;

            DversionedSummarizedDay = null;

            if (null != versionedSummarizedDay)
            {
                // Create the D-versioned summarized 
                PSTD.SummarizedDay peek = new PSTD.SummarizedDay(
                    Encore.Utilities.Conversions.CtimeStructureToDateTime(versionedSummarizedDay.Day),
                    TimeSpan.FromSeconds(versionedSummarizedDay.SleepZoneOffset),
                    versionedSummarizedDay.TimeZoneOffset);

                // Suspect is true only when DuplicateType equals the byte value of
                // DuplicateDayDetected; every other value leaves it false.
                peek.Suspect = ((byte)DuplicateDayType.DuplicateDayDetected == versionedSummarizedDay.DuplicateType);
                peek.BlowerTimeDuration = versionedSummarizedDay.BlowerTimeDuration;
                peek.ConnectTimeDuration = versionedSummarizedDay.ConnectTimeDuration;
                peek.LastOfDayDeviceDataSource = (Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource)((int)versionedSummarizedDay.LastOfDayDeviceDataSource);
                peek.LastOfDayTherapyMode = (Zentevik.Obtedex.TherapyDataContainers.TherapyModes)((int)versionedSummarizedDay.LastOfDayTherapyMode);

                #region Convert Arrays to Dictionaries

                // These checks come after the header fields are set, but peek is local, so a false
                // here discards everything built so far.
                if (null == versionedSummarizedDay.IntersectingSessions)
                {
                    return false;
                }

                {
                    SortedList<System.DateTime, Zentevik.Obtedex.TherapyDataContainers.PSTD.DaySessionInfo> daySessionInfo;

                    if (false == DversionIntersectingSessions(versionedSummarizedDay.IntersectingSessions, out daySessionInfo))
                    {
                        return false;
                    }

                    peek.IntersectingSessions = daySessionInfo;
                }

                if (null == versionedSummarizedDay.AbsoluteTimeDurationData)
                {
                    return false;
                }

                {
                    List<PSTD.AbsoluteTimeDuration> t_ConnectTimePOU = new List<PSTD.AbsoluteTimeDuration>();

                    // AbsoluteTimeDurationData is read as two rows: row 0 holds connect-time
                    // periods and row 1 holds blower-time periods. Fewer than two rows, or a null
                    // row, throws rather than returning false.
                    AbsoluteTimeDuration[][] t_pouData = versionedSummarizedDay.AbsoluteTimeDurationData;
                    // Connect time
                    foreach (AbsoluteTimeDuration absoluteTimeDuration in t_pouData[0])
                    {
                        PSTD.AbsoluteTimeDuration pouEntry = new PSTD.AbsoluteTimeDuration();
                        pouEntry.AbsoluteDateTime = Encore.Utilities.Conversions.CtimeStructureToDateTime(absoluteTimeDuration.AbsoluteDateTime);
                        // Each period's Duration is in seconds, so 5400 becomes a TimeSpan of 1
                        // hour 30 minutes; its start goes through CtimeStructureToDateTime.
                        pouEntry.Duration = TimeSpan.FromSeconds(absoluteTimeDuration.Duration);

                        t_ConnectTimePOU.Add(pouEntry);
                    }

                    peek.ConnectTimePOU = t_ConnectTimePOU;
                }

                {
                    // Same conversion as the connect-time block, applied to row 1.
                    List<PSTD.AbsoluteTimeDuration> t_BlowerTimePOU = new List<Zentevik.Obtedex.TherapyDataContainers.PSTD.AbsoluteTimeDuration>();
                    AbsoluteTimeDuration[][] t_pouData = versionedSummarizedDay.AbsoluteTimeDurationData;
                    // Blower time
                    foreach (AbsoluteTimeDuration absoluteTimeDuration in t_pouData[1])
                    {
                        PSTD.AbsoluteTimeDuration pouEntry = new PSTD.AbsoluteTimeDuration();
                        pouEntry.AbsoluteDateTime = Encore.Utilities.Conversions.CtimeStructureToDateTime(absoluteTimeDuration.AbsoluteDateTime);
                        pouEntry.Duration = TimeSpan.FromSeconds(absoluteTimeDuration.Duration);

                        t_BlowerTimePOU.Add(pouEntry);
                    }

                    peek.BlowerTimePOU = t_BlowerTimePOU;
                }

                // Both the event data and its presence map are required, because the map supplies
                // the event type for each row of the data.
                if (null == versionedSummarizedDay.DayEventData || null == versionedSummarizedDay.DayEventPresenceMap)
                {
                    return false;
                }

                {
                    Dictionary<PSTD.SessionEvents, List<PSTD.RelativeTimeData>> t_dayEvents = new Dictionary<PSTD.SessionEvents, List<PSTD.RelativeTimeData>>();

                    if (false == DversionDayEvents(versionedSummarizedDay.DayEventData, versionedSummarizedDay.DayEventPresenceMap, t_dayEvents))
                    {
                        return false;
                    }

                    peek.DayEvents = t_dayEvents;
                }

                if (null == versionedSummarizedDay.DayStatisticsData || null == versionedSummarizedDay.DayStatisticsMap)
                {
                    return false;
                }

                {
                    Dictionary<PSTD.Statistics, float> t_dayStats = new Dictionary<PSTD.Statistics, float>();
                    foreach (PSTD.Statistics statistic in Enum.GetValues(typeof(PSTD.Statistics)))
                    {
                        // Every Statistics value is seeded with -1 first. Every enum key is then
                        // present in the result, and a statistic that the V2 map does not name
                        // stays at -1.
                        t_dayStats.Add(statistic, -1f);
                    }

                    // DversionSessionStatistics serves days as well as sessions, and it overwrites
                    // only the keys named in the map.
                    if (false == DversionSessionStatistics(versionedSummarizedDay.DayStatisticsData, versionedSummarizedDay.DayStatisticsMap, t_dayStats))
                    {
                        return false;
                    }

                    peek.DayStatistics = t_dayStats;
                }

                if (null == versionedSummarizedDay.DaySettingsData || null == versionedSummarizedDay.DaySettingsMap)
                {
                    return false;
                }

                {
                    // Extract the Day Settings
                    Dictionary<PSTD.Settings, float> t_settings = new Dictionary<PSTD.Settings, float>();
                    foreach (PSTD.Settings setting in Enum.GetValues(typeof(PSTD.Settings)))
                    {
                        // Same -1 seeding for settings: every Settings value is present
                        // afterwards, and any value not named in DaySettingsMap reads -1.
                        t_settings.Add(setting, -1f);
                    }

                    if (false == DversionSessionSettings(versionedSummarizedDay.DaySettingsData, versionedSummarizedDay.DaySettingsMap, t_settings))
                    {
                        return false;
                    }

                    peek.DaySettings = t_settings;
                }

                if (null == versionedSummarizedDay.EventsAtPressureHistogramData || null == versionedSummarizedDay.EventsAtPressureHistogramMap)
                {
                    return false;
                }

                {
                    // Extract the Histogram data
                    Dictionary<PSTD.HistogramCounterAtMeasuredValue, SortedList<int, List<PSTD.HistogramCounterAtPressureData>>> histogram =
                        new Dictionary<PSTD.HistogramCounterAtMeasuredValue, SortedList<int, List<PSTD.HistogramCounterAtPressureData>>>();

                    // Day histograms use the three-level array form, so they go through
                    // DversionDayHistogram, whose bins are lists. The session variant stores one
                    // entry per bin instead.
                    if (false == DversionDayHistogram(versionedSummarizedDay.EventsAtPressureHistogramData, versionedSummarizedDay.EventsAtPressureHistogramMap, histogram))
                    {
                        return false;
                    }

                    peek.DayHistograms = histogram;
                }

                if (null == versionedSummarizedDay.EventAtOximetryLevelHistogramData || null == versionedSummarizedDay.EventsAtOximetryLevelHistogramMap)
                {
                    return false;
                }

                {
                    // Extract the Oximetry Histogram data
                    Dictionary<PSTD.HistogramCounterAtMeasuredValue, SortedList<int, List<PSTD.HistogramCountersAtOxygenSaturationData>>> oximetryHistogram =
                        new Dictionary<PSTD.HistogramCounterAtMeasuredValue, SortedList<int, List<PSTD.HistogramCountersAtOxygenSaturationData>>>();

                    if (false == DversionDayOximetryHistogram(versionedSummarizedDay.EventAtOximetryLevelHistogramData, versionedSummarizedDay.EventsAtOximetryLevelHistogramMap, oximetryHistogram))
                    {
                        return false;
                    }

                    peek.EventsAtOximetryLevelHistogram = oximetryHistogram;
                    // Only here, after the final section has succeeded, is the day handed to the
                    // caller.
                    DversionedSummarizedDay = peek;
                    success = true;
                }

                #endregion Convert Arrays to Dictionaries
            }

            return success;
        }

        /// <summary>
        /// Turns a day's event rows into a dictionary from event type to a list of timed events.
        /// eventPresenceMap[i] names the type of sessionDayData[i]. The map's length drives the
        /// loop, so extra data rows are ignored and too few rows throw. A type whose row is empty
        /// still gets an entry holding an empty list. Always returns true.
        /// </summary>
        private static bool DversionDayEvents(RelativeTimeData[][] sessionDayData, byte[] eventPresenceMap, Dictionary<PSTD.SessionEvents, List<PSTD.RelativeTimeData>> events)
        {
            bool success = true;

            for (int eventTypeIndex = 0; eventTypeIndex < eventPresenceMap.Length; eventTypeIndex++)
            {
                // Each of the event types is going to store its data in a list.
                PSTD.SessionEvents eventType = (PSTD.SessionEvents)eventPresenceMap[eventTypeIndex];

                int totalSingleTypeEventCount = sessionDayData[eventTypeIndex].Length;
                List<PSTD.RelativeTimeData> events_singleEventTypeList = new List<PSTD.RelativeTimeData>();

                for (int eventIndex = 0; eventIndex < totalSingleTypeEventCount; eventIndex++)
                {
                    RelativeTimeData eventData = sessionDayData[eventTypeIndex][eventIndex];
                    // RelativeTime and Duration are seconds turned into TimeSpan, so 90 becomes 1
                    // minute 30 seconds. Value is passed on unchanged, and LocationLogged is
                    // mapped through SerializationConversions.ConvertEventLocationWithinSession.
                    PSTD.RelativeTimeData nonVersioned = new PSTD.RelativeTimeData
                    (
                        TimeSpan.FromSeconds(eventData.RelativeTime),
                        TimeSpan.FromSeconds(eventData.Duration),
                        eventData.Value,
                        Serialization.Types.SerializationConversions.ConvertEventLocationWithinSession(eventData.LocationLogged)
                    );

                    events_singleEventTypeList.Add(nonVersioned);
                }

                // Dictionary.Add throws ArgumentException when the same event type appears twice
                // in the map, and the caller's catch then fails the whole conversion.
                events.Add(eventType, events_singleEventTypeList);
            }

            // Success
            return success;
        }


        /// <summary>
        /// Converts the sessions that fall within a day into a list sorted by DayRelativeStartTime.
        /// A null array returns false, and an empty one gives true with an empty list. Unlike
        /// DversionSummarizedDays, a null element is not skipped: DversionDaySessionInfo returns
        /// false for it, and the whole list fails.
        /// </summary>
        private static bool DversionIntersectingSessions(DaySessionInfo[] versioned, out SortedList<DateTime, PSTD.DaySessionInfo> nonVersioned)
        {
            bool success = false;

            nonVersioned = null;
            
            if (null != versioned)
            {
                SortedList<System.DateTime, Zentevik.Obtedex.TherapyDataContainers.PSTD.DaySessionInfo> t_SessionInfo = new SortedList<System.DateTime, Zentevik.Obtedex.TherapyDataContainers.PSTD.DaySessionInfo>();
                foreach (DaySessionInfo daySessionInfo in versioned)
                {
                    Zentevik.Obtedex.TherapyDataContainers.PSTD.DaySessionInfo peek = null;

                    if (false == DversionDaySessionInfo(daySessionInfo, out peek))
                    {
                        return false; // terminate loop
                    }

                    // Two sessions with the same day-relative start time make SortedList.Add throw
                    // ArgumentException.
                    t_SessionInfo.Add(peek.DayRelativeStartTime, peek);
                }

                success = true;
                nonVersioned = t_SessionInfo;
            }

            return success;
        }

        /// <summary>
        /// Converts the record's session list into a SortedList keyed by each converted session's
        /// Information.StartTime. Any session that converts to false, including a null element,
        /// ends the loop with false and a null output. A duplicate start time throws from
        /// SortedList.Add.
        /// </summary>
        private static bool DversionSummarizedSessions(List<SummarizedSession> versionedSummarizedSessions, out SortedList<DateTime, PSTD.SummarizedSession> DversionedSummarizedSessions)
        {
            bool success = true;

            DversionedSummarizedSessions = null;

            // A null list skips this block and returns the initial true with a null output.
            // DversionSummarizedDays returns false for a null list instead. RemoveVersioning calls
            // this method only with a non-null list.
            if (null != versionedSummarizedSessions)
            {
                SortedList<System.DateTime, PSTD.SummarizedSession> t_SummarizedSessions = new SortedList<DateTime, PSTD.SummarizedSession>();

                foreach (SummarizedSession versionedSummarizedSession in versionedSummarizedSessions)
                {
                    PSTD.SummarizedSession peek = null;

                    if (false == DversionTheSummarizedSession(versionedSummarizedSession, out peek))
                    {
                        return false; // terminate loop
                    }

                    t_SummarizedSessions.Add(peek.Information.StartTime, peek);
                }

                DversionedSummarizedSessions = t_SummarizedSessions;
                success = true;
                return success;
            }

            return success;
        }

        /// <summary>
        /// Remove the versioning from a V2 Summarized Session
        /// </summary>
        /// <param name="pstdV2SummarizedSession">Container with the V2 summarized session info</param>
        /// <param name="pstdSummarizedSession">De-Versioned SummarizedSession object</param>
        /// <returns>True on success</returns>
        private static bool DversionTheSummarizedSession(SummarizedSession pstdV2SummarizedSession, out PSTD.SummarizedSession pstdSummarizedSession)
        {
            bool success = false;
            pstdSummarizedSession = null;

            if (null != pstdV2SummarizedSession)
            {
                // Create a non-version of the Session Information
                PSTD.SessionInfo t_SessionInfo;
                // Session information is converted first because the PSTD.SummarizedSession
                // constructor takes it; a null Information makes this return false.
                if (false == DversionSessionInfo(pstdV2SummarizedSession.Information, out t_SessionInfo))
                {
                    return false;
                }

                PSTD.SummarizedSession t_summarizedSession = new PSTD.SummarizedSession(t_SessionInfo);

                #region Convert Arrays to Dictionaries

                if (null == pstdV2SummarizedSession.SessionStatisticsData || null == pstdV2SummarizedSession.SessionStatisticsMap)
                {
                    return false;
                }

                {
                    // Extract the Session Statistics
                    Dictionary<PSTD.Statistics, float> t_sessionStats = new Dictionary<PSTD.Statistics, float>();
                    foreach (PSTD.Statistics statistic in Enum.GetValues(typeof(PSTD.Statistics)))
                    {
                        // Seeded with -1 for every Statistics value, so statistics that the map
                        // omits stay at -1.
                        t_sessionStats.Add(statistic, -1f);
                    }

                    if (false == DversionSessionStatistics(pstdV2SummarizedSession.SessionStatisticsData, pstdV2SummarizedSession.SessionStatisticsMap, t_sessionStats))
                    {
                        return false;
                    }

                    t_summarizedSession.SessionStatistics = t_sessionStats;
                }
                

                // Extract the Session Settings
                if (null == pstdV2SummarizedSession.SessionSettingsData || null == pstdV2SummarizedSession.SessionSettingsMap)
                {
                    return false;
                }

                {
                    Dictionary<PSTD.Settings, float> t_settings = new Dictionary<PSTD.Settings, float>();
                    foreach (PSTD.Settings setting in Enum.GetValues(typeof(PSTD.Settings)))
                    {
                        t_settings.Add(setting, -1f);
                    }

                    if (false == DversionSessionSettings(pstdV2SummarizedSession.SessionSettingsData, pstdV2SummarizedSession.SessionSettingsMap, t_settings))
                    {
                        return false;
                    }

                    t_summarizedSession.SessionSettings = t_settings;
                }

                if (null == pstdV2SummarizedSession.SessionEventData || null == pstdV2SummarizedSession.SessionEventTypeMap)
                {
                    return false;
                }

                {
                    // Extract the Session Events
                    Dictionary<PSTD.SessionEvents, List<PSTD.RelativeTimeData>> eventData = new Dictionary<PSTD.SessionEvents, List<PSTD.RelativeTimeData>>();

                    // Session events use the same [type][event] layout and the same conversion as
                    // day events.
                    if (false == DversionSessionEvents(pstdV2SummarizedSession.SessionEventData, pstdV2SummarizedSession.SessionEventTypeMap, eventData))
                    {
                        return false;
                    }

                    t_summarizedSession.SessionEvents = eventData;
                }

                if (null == pstdV2SummarizedSession.EventsAtPressureHistogramData || null == pstdV2SummarizedSession.EventsAtPressureHistogramMap)
                {
                    return false;
                }

                {
                    // Extract the Histogram data
                    Dictionary<PSTD.HistogramCounterAtMeasuredValue, SortedList<int, PSTD.HistogramCounterAtPressureData>> histogram =
                        new Dictionary<PSTD.HistogramCounterAtMeasuredValue, SortedList<int, PSTD.HistogramCounterAtPressureData>>();

                    // Session histograms are two-level arrays in which each bin is a single entry,
                    // not a list. DversionSessionHistogram is therefore used here, and the result
                    // maps each pressure key straight to one entry.
                    if (false == DversionSessionHistogram(pstdV2SummarizedSession.EventsAtPressureHistogramData, pstdV2SummarizedSession.EventsAtPressureHistogramMap, histogram))
                    {
                        return false;
                    }

                    t_summarizedSession.EventsAtPressureHistogram = histogram;
                }

                if (null == pstdV2SummarizedSession.EventAtOximetryLevelHistogramData || null == pstdV2SummarizedSession.EventsAtOximetryLevelHistogramMap)
                {
                    return false;
                }

                {
                    // Extract the Oximetry Histogram data
                    Dictionary<PSTD.HistogramCounterAtMeasuredValue, SortedList<int, PSTD.HistogramCountersAtOxygenSaturationData>> oximetryHistogram =
                        new Dictionary<PSTD.HistogramCounterAtMeasuredValue, SortedList<int, PSTD.HistogramCountersAtOxygenSaturationData>>();

                    if (false == DversionSessionOximetryHistogram(pstdV2SummarizedSession.EventAtOximetryLevelHistogramData, pstdV2SummarizedSession.EventsAtOximetryLevelHistogramMap, oximetryHistogram))
                    {
                        return false;
                    }

                    t_summarizedSession.EventsAtOximetryLevelHistogram = oximetryHistogram;
                }

                #endregion Convert Arrays to Dictionaries

                #region Non-Changing Support for Periodic Channels

                // The periodic data needs row 0 for minimum IPAP pressure and row 1 for maximum
                // IPAP pressure. Fewer rows throw, and the failure surfaces as Failure_Versioning.
                if (null == pstdV2SummarizedSession.RelativeTimePeriodicData)
                {
                    return false;
                }

                {
                    List<PSTD.RelativeTimePeriodicData> minIpap = new List<Zentevik.Obtedex.TherapyDataContainers.PSTD.RelativeTimePeriodicData>();
                    List<PSTD.RelativeTimePeriodicData> maxIpap = new List<Zentevik.Obtedex.TherapyDataContainers.PSTD.RelativeTimePeriodicData>();
                    int[] elementsArray;
                    List<int> elementsList;

                    RelativeTimePeriodicData[][] periodicData = pstdV2SummarizedSession.RelativeTimePeriodicData;

                    // MinIPAP Data
                    foreach (RelativeTimePeriodicData element in periodicData[0])
                    {
                        // Store the same data in a PeriodicNumericData class.
                        elementsArray = element.PeriodicData;
                        // A fresh List<int> is filled for each element, so the converted entry
                        // does not hold the V2 int array. A null PeriodicData throws in the
                        // foreach.
                        elementsList = new List<int>();
                        foreach (int elem in elementsArray)
                        {
                            elementsList.Add(elem);
                        }

                        // RelativeTime is in seconds and is converted to TimeSpan; Period is
                        // passed on unchanged.
                        minIpap.Add(new Zentevik.Obtedex.TherapyDataContainers.PSTD.RelativeTimePeriodicData(TimeSpan.FromSeconds(element.RelativeTime), element.Period, elementsList));
                    }
                    t_summarizedSession.MinIpapPressurePeriodic = minIpap;

                    // MaxIPAP Data
                    foreach (RelativeTimePeriodicData element in periodicData[1])
                    {
                        // Store the same data in a PeriodicNumericData class.
                        elementsArray = element.PeriodicData;
                        elementsList = new List<int>();
                        foreach (int elem in elementsArray)
                        {
                            elementsList.Add(elem);
                        }

                        maxIpap.Add(new Zentevik.Obtedex.TherapyDataContainers.PSTD.RelativeTimePeriodicData(TimeSpan.FromSeconds(element.RelativeTime), element.Period, elementsList));
                    }

                    t_summarizedSession.MaxIpapPressurePeriodic = maxIpap;

                    // The output and true are set only after every section has converted.
                    pstdSummarizedSession = t_summarizedSession;
                    success = true;
                }
            }
            #endregion Non-Changing Support for Periodic Channels

            return success;
        }

        /// <summary>
        /// Session form of the pressure histogram: histogramData is indexed [counter][bin], with
        /// one entry per bin. histogramCounterMap[i] names the counter for row i, and the map's
        /// length drives the loop. Each bin is keyed by its entry's pressure cast to int. Always
        /// returns true; too few rows throw.
        /// </summary>
        private static bool DversionSessionHistogram(HistogramCounterAtPressureData[][] histogramData, byte[] histogramCounterMap, Dictionary<PSTD.HistogramCounterAtMeasuredValue, SortedList<int, PSTD.HistogramCounterAtPressureData>> histogram)
        {
            bool success = true;

            // Loop through each of the histogram counters (counter identifier)
            for (int histogramMapIndex = 0; histogramMapIndex < histogramCounterMap.Length; histogramMapIndex++)
            {
                // Extract the counter identifier
                PSTD.HistogramCounterAtMeasuredValue counterIdentifier = (PSTD.HistogramCounterAtMeasuredValue)histogramCounterMap[histogramMapIndex];
                int pressureDataCount = histogramData[histogramMapIndex].Length;

                // Create a sorted list that will hold the pressure keyed 
                SortedList<int, PSTD.HistogramCounterAtPressureData> pressureBins = new SortedList<int, PSTD.HistogramCounterAtPressureData>();

                // Loop through the data for the specified counter identifier
                for (int pressureDataListIndex = 0; pressureDataListIndex < pressureDataCount; pressureDataListIndex++)
                {
                    PSTD.HistogramCounterAtPressureData t_histogramCounterAtPressureData = new PSTD.HistogramCounterAtPressureData(
                        histogramData[histogramMapIndex][pressureDataListIndex].Pressure);

                    // Make sure to set the counts for each histogram type
                    t_histogramCounterAtPressureData.CpapCounterAtPressure = histogramData[histogramMapIndex][pressureDataListIndex].CpapCounterAtPressure;
                    t_histogramCounterAtPressureData.EpapCounterAtPressure = histogramData[histogramMapIndex][pressureDataListIndex].EpapCounterAtPressure;
                    t_histogramCounterAtPressureData.IpapCounterAtPressure = histogramData[histogramMapIndex][pressureDataListIndex].IpapCounterAtPressure;

                    // Data source and therapy mode
                    t_histogramCounterAtPressureData.DeviceDataSource = (Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource)((int)histogramData[histogramMapIndex][pressureDataListIndex].DeviceDataSourceType);
                    t_histogramCounterAtPressureData.TherapyMode = (Zentevik.Obtedex.TherapyDataContainers.TherapyModes)((int)histogramData[histogramMapIndex][pressureDataListIndex].TherapyMode);

                    // The indexer, rather than Add, lets a repeated pressure key overwrite. Rows
                    // with pressures 10, 10 and 12 leave two bins: 10, holding the second entry,
                    // and 12.
                    pressureBins[(int)t_histogramCounterAtPressureData.Pressure] = t_histogramCounterAtPressureData;
                }

                histogram[counterIdentifier] = pressureBins;
            }

            // Success!
            return success;
        }
        /// <summary>
        /// Oximetry version of DversionSessionHistogram. Each bin is one entry keyed by oximetry
        /// level, the map's length drives the loop, repeated keys overwrite, and true is always
        /// returned.
        /// </summary>
        private static bool DversionSessionOximetryHistogram(HistogramCountersAtOxygenSaturationData[][] histogramData, byte[] histogramCounterMap, Dictionary<PSTD.HistogramCounterAtMeasuredValue, SortedList<int, PSTD.HistogramCountersAtOxygenSaturationData>> oximetryHistogram)
        {
            bool success = true;

            // Loop through each of the histogram counters (counter identifier)
            for (int histogramMapIndex = 0; histogramMapIndex < histogramCounterMap.Length; histogramMapIndex++)
            {
                // Extract the counter identifier
                PSTD.HistogramCounterAtMeasuredValue counterIdentifier = (PSTD.HistogramCounterAtMeasuredValue)histogramCounterMap[histogramMapIndex];
                int oximetryDataCount = histogramData[histogramMapIndex].Length;

                // Create a sorted list that will hold the oximetry level keyed 
                SortedList<int, PSTD.HistogramCountersAtOxygenSaturationData> oximetryBins = new SortedList<int, PSTD.HistogramCountersAtOxygenSaturationData>();

                // Loop through the data for the specified counter identifier
                for (int oximetryDataListIndex = 0; oximetryDataListIndex < oximetryDataCount; oximetryDataListIndex++)
                {
                    PSTD.HistogramCountersAtOxygenSaturationData t_histogramCountersAtOxygenSaturationData = new PSTD.HistogramCountersAtOxygenSaturationData(
                        histogramData[histogramMapIndex][oximetryDataListIndex].OximetryLevel);
                    t_histogramCountersAtOxygenSaturationData.CounterAtOximetryLevel = histogramData[histogramMapIndex][oximetryDataListIndex].CounterAtOximetryLevel;
                    t_histogramCountersAtOxygenSaturationData.DeviceDataSource = (Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource)((int)histogramData[histogramMapIndex][oximetryDataListIndex].DeviceDataSource);
                    oximetryBins[t_histogramCountersAtOxygenSaturationData.OximetryLevel] = t_histogramCountersAtOxygenSaturationData;
                }

                oximetryHistogram[counterIdentifier] = oximetryBins;
            }

            // Success!
            return success;
        }
        /// <summary>
        /// Session counterpart of DversionDayEvents, with identical steps. Each mapped event type
        /// gets one list, seconds become TimeSpan, and a repeated type throws from Dictionary.Add.
        /// Always returns true.
        /// </summary>
        private static bool DversionSessionEvents(RelativeTimeData[][] sessionEventData, byte[] eventPresenceMap, Dictionary<PSTD.SessionEvents, List<PSTD.RelativeTimeData>> events)
        {
            bool success = true;

            for (int eventTypeIndex = 0; eventTypeIndex < eventPresenceMap.Length; eventTypeIndex++)
            {
                // Each of the event types is going to store its data in a list.
                PSTD.SessionEvents eventType = (PSTD.SessionEvents)eventPresenceMap[eventTypeIndex];

                // A map longer than sessionEventData throws IndexOutOfRangeException here, and a
                // null row throws NullReferenceException.
                int totalSingleTypeEventCount = sessionEventData[eventTypeIndex].Length;
                List<PSTD.RelativeTimeData> events_singleEventTypeList = new List<PSTD.RelativeTimeData>();

                for (int eventIndex = 0; eventIndex < totalSingleTypeEventCount; eventIndex++)
                {
                    RelativeTimeData eventData = sessionEventData[eventTypeIndex][eventIndex];
                    PSTD.RelativeTimeData nonVersioned = new PSTD.RelativeTimeData
                    (
                        TimeSpan.FromSeconds(eventData.RelativeTime),
                        TimeSpan.FromSeconds(eventData.Duration),
                        eventData.Value,
                        Serialization.Types.SerializationConversions.ConvertEventLocationWithinSession(eventData.LocationLogged)
                    );

                    events_singleEventTypeList.Add(nonVersioned);
                }

                events.Add(eventType, events_singleEventTypeList);
            }

            // Success
            return success;
        }

        /// <summary>
        /// Writes each value of statisticsData into stats under the Statistics key named by the
        /// byte at the same index of statisticsMap. Keys that are not named keep whatever the
        /// caller seeded, which in this class is -1. Returns false only when an argument is null.
        /// Example: data {7.5, 0.9} with map {3, 12} sets stats[(Statistics)3] = 7.5 and
        /// stats[(Statistics)12] = 0.9.
        /// </summary>
        private static bool DversionSessionStatistics(float[] statisticsData, byte[] statisticsMap, Dictionary<PSTD.Statistics, float> stats)
        {
            bool success = false;

            if (null != statisticsData && null != statisticsMap && null != stats)
            {
                // Here the data length drives the loop, the reverse of the histogram and event
                // helpers. The map must be at least as long as the data or the index throws, and
                // extra map bytes are ignored.
                for (int statisticsIndex = 0; statisticsIndex < statisticsData.Length; statisticsIndex++)
                {
                    PSTD.Statistics statisticsType = (PSTD.Statistics)statisticsMap[statisticsIndex];
                    // The indexer adds or replaces, so a repeated map byte keeps the later value.
                    // A byte outside the declared Statistics values adds a new key rather than
                    // failing.
                    stats[statisticsType] = statisticsData[statisticsIndex];
                }

                // Success!
                success = true;
            }

            return success;
        }

        /// <summary>
        /// Settings twin of DversionSessionStatistics with the same rules. The data length drives
        /// the loop, and the map byte at each index names the Settings key. Later duplicates win,
        /// keys not named keep the caller's -1, and only a null argument returns false.
        /// </summary>
        private static bool DversionSessionSettings(float[] settingsData, byte[] settingsMap, Dictionary<PSTD.Settings, float> settings)
        {
            bool success = false;

            if (null != settingsData && null != settingsMap && null != settings)
            {
                for (int settingsIndex = 0; settingsIndex < settingsData.Length; settingsIndex++)
                {
                    PSTD.Settings settingType = (PSTD.Settings)settingsMap[settingsIndex];
                    settings[settingType] = settingsData[settingsIndex];
                }

                // Success!
                success = true;
            }

            return success;
        }


        /// <summary>
        /// Converts V2 session information into PSTD.SessionInfo, returning false only for null
        /// input. Transport, therapy mode and data source are converted by numeric value. The start
        /// time goes through CtimeStructureToDateTime, and the duration is turned from seconds into
        /// TimeSpan.
        /// </summary>
        private static bool DversionSessionInfo(SessionInfo versioned, out PSTD.SessionInfo nonVersioned)
        {
            bool success = false;
            nonVersioned = null;

            if (null != versioned)
            {
                PSTD.SessionInfo _nonVersioned = new Zentevik.Obtedex.TherapyDataContainers.PSTD.SessionInfo(
                    (Zentevik.Obtedex.TherapyDataContainers.Base.TransportTypes)((int)versioned.Transport),
                    (Zentevik.Obtedex.TherapyDataContainers.TherapyModes)((int)versioned.TherapyMode),
                    (Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource)((int)versioned.DataSource),
                    versioned.DeviceSerialNumber,
                    Encore.Utilities.Conversions.CtimeStructureToDateTime(versioned.StartTime),
                    TimeSpan.FromSeconds(versioned.Duration),
                    versioned.SessionID,
                    versioned.HasDetailData
                );

                // HasDetailData is passed to the constructor and then set again here. HasWaveForm
                // is not among the constructor arguments, so this assignment is what copies it.
                _nonVersioned.HasDetailData = versioned.HasDetailData;
                _nonVersioned.HasWaveForm = versioned.HasWaveForm;

                // Convert the channel types if any
                _nonVersioned.ChannelTypes = new List<Zentevik.Obtedex.TherapyDataContainers.PTD.PeriodicChannelTypes>();
                // Channel types are read only when HasWaveForm is true. Otherwise the list stays
                // empty even if the V2 array has entries; when it is true, a null ChannelTypes
                // array throws.
                if (versioned.HasWaveForm)
                {
                    for (int channelIndex = 0; channelIndex < versioned.ChannelTypes.Length; channelIndex++)
                    {
                        _nonVersioned.ChannelTypes.Add((Zentevik.Obtedex.TherapyDataContainers.PTD.PeriodicChannelTypes)((int)versioned.ChannelTypes[channelIndex]));
                    }
                }

                nonVersioned = _nonVersioned;
                success = true;
            }

            return success;
        }

        /// <summary>
        /// Converts one day-session entry. Its nested SessionInfo is rebuilt with the same steps as
        /// DversionSessionInfo and then wrapped with the day-specific fields. A null input returns
        /// false, and a null nested SessionInfo throws.
        /// </summary>
        private static bool DversionDaySessionInfo(DaySessionInfo versioned, out PSTD.DaySessionInfo nonVersioned)
        {
            bool success = false;
            nonVersioned = null;

            if (null != versioned)
            {
                PSTD.SessionInfo sessionInfo = new Zentevik.Obtedex.TherapyDataContainers.PSTD.SessionInfo(
                    (Zentevik.Obtedex.TherapyDataContainers.Base.TransportTypes)((int)versioned.SessionInfo.Transport),
                    (Zentevik.Obtedex.TherapyDataContainers.TherapyModes)((int)versioned.SessionInfo.TherapyMode),
                    (Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource)((int)versioned.SessionInfo.DataSource),
                    versioned.SessionInfo.DeviceSerialNumber,
                    Encore.Utilities.Conversions.CtimeStructureToDateTime(versioned.SessionInfo.StartTime),
                    TimeSpan.FromSeconds(versioned.SessionInfo.Duration),
                    versioned.SessionInfo.SessionID,
                    versioned.SessionInfo.HasDetailData
                );

                sessionInfo.HasDetailData = versioned.SessionInfo.HasDetailData;
                sessionInfo.HasWaveForm = versioned.SessionInfo.HasWaveForm;
                sessionInfo.ChannelTypes = new List<Zentevik.Obtedex.TherapyDataContainers.PTD.PeriodicChannelTypes>();
                if (versioned.SessionInfo.HasWaveForm)
                {
                    for (int channelIndex = 0; channelIndex < versioned.SessionInfo.ChannelTypes.Length; channelIndex++)
                    {
                        sessionInfo.ChannelTypes.Add((Zentevik.Obtedex.TherapyDataContainers.PTD.PeriodicChannelTypes)((int)versioned.SessionInfo.ChannelTypes[channelIndex]));
                    }
                }
                
                // SessionConnectDurationInDay, SessionDurationInDay and TotalConnect are seconds
                // turned into TimeSpan. DayRelativeStartTime is converted with
                // CtimeStructureToDateTime and becomes the sort key in
                // DversionIntersectingSessions.
                PSTD.DaySessionInfo t_nonVersioned = new Zentevik.Obtedex.TherapyDataContainers.PSTD.DaySessionInfo(
                    TimeSpan.FromSeconds(versioned.SessionConnectDurationInDay),
                    TimeSpan.FromSeconds(versioned.SessionDurationInDay),
                    sessionInfo,
                    Encore.Utilities.Conversions.CtimeStructureToDateTime(versioned.DayRelativeStartTime),
                    TimeSpan.FromSeconds(versioned.TotalConnect));

                nonVersioned = t_nonVersioned;
                success = true;
            }

            return success;
        }
        #endregion PSTD_asV2 to PSTD
    }
}
