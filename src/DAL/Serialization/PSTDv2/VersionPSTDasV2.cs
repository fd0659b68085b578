/*
 * Converts patient summarized therapy data from the Zentevik.Obtedex PSTD container types into the
 * version 2 storage types. Along the way, dictionaries keyed by enums become parallel byte maps
 * and arrays, TimeSpan and DateTime values become whole seconds and ctime structures, and enum
 * values become bytes. The three public ApplyVersioning overloads accept a whole patient record, a
 * single day or a single session. Each rejects null input with Failure_BadInputData and turns any
 * false result or thrown exception from the private helpers into Failure_Versioning. The
 * whole-record path runs days and sessions through SortedLists keyed by date, so its output lists
 * come out in chronological order. Each day or session is built by a chain of helpers that stop at
 * the first missing or unconvertible section, and an out value is only assigned once everything
 * has converted.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Encore.Utilities;
using Zentevik.Obtedex.TherapyDataContainers.Base;
using Zentevik.Obtedex.TherapyDataContainers.PSTD;
using Encore.DAL.Serialization.Types;

namespace Encore.DAL.Serialization.PSTDv2
{
    /// <summary>
    /// Reports the stored data kind and format version through IVersionEncoreTypes:
    /// PatientSummarizedTherapyData at version 2. The conversion itself is done by static methods,
    /// so instances carry no state.
    /// </summary>
    internal class VersionPSTDasV2 : IVersionEncoreTypes
    {
        /// <summary>
        /// Constant version number this class reports for the data its static methods produce.
        /// </summary>
        public int Version
        {
            get
            {
                return 2;
            }
        }

        /// <summary>
        /// Kind of stored therapy data this versioner handles, matching the
        /// PatientSummarizedTherapyData input of the whole-record ApplyVersioning overload.
        /// </summary>
        public StoredTherapyDataTypes Type
        {
            get
            {
                return StoredTherapyDataTypes.PatientSummarizedTherapyData;
            }
        }

        /// <summary>
        /// This routine applies Versioning on a given V6 PSTD daily summary data.
        /// </summary>
        /// <param name="summarizedDay"></param>
        /// <param name="versioned"></param>
        /// <returns></returns>
        public static EncoreSerializationStatus ApplyVersioning(Zentevik.Obtedex.TherapyDataContainers.PSTD.SummarizedDay summarizedDay, out SummarizedDay versioned)
        {
            // Unknown is only a starting value; every path below either overwrites it or returns
            // early.
            EncoreSerializationStatus rc = EncoreSerializationStatus.Unknown;
            // Cleared first so the out value is null on every failure path, including the early
            // return for null input.
            versioned = null;
            // A null day is reported as bad input rather than as a versioning failure, so callers
            // can tell the two apart.
            if (summarizedDay == null) { return EncoreSerializationStatus.Failure_BadInputData; }
            
            // Exceptions thrown by the helpers, for example from a null list nested inside the
            // day, are caught here and reported as Failure_Versioning instead of propagating.
            try
            {
                SummarizedDay v;

                // The helper sets its out value only when the whole day converted, so v reaches
                // versioned only on success.
                if (versionTheSummarizedDay(summarizedDay, out v))
                {
                    versioned = v;
                    rc = EncoreSerializationStatus.Success;
                }
                else
                {
                    rc = EncoreSerializationStatus.Failure_Versioning;
                }
            }
            catch (Exception)
            {
                rc = EncoreSerializationStatus.Failure_Versioning;
            }

            return rc;
        }

        /// <summary>
        /// This routine applies Versioning on a given V6 PSTD session summary data.
        /// </summary>
        /// <param name="summarizedSession"></param>
        /// <param name="versioned"></param>
        /// <returns></returns>
        public static EncoreSerializationStatus ApplyVersioning(Zentevik.Obtedex.TherapyDataContainers.PSTD.SummarizedSession summarizedSession, out SummarizedSession versioned)
        {
            // Same status contract as the day overload: null input gives Failure_BadInputData, and
            // a false helper result or any exception gives Failure_Versioning.
            EncoreSerializationStatus rc = EncoreSerializationStatus.Unknown;
            versioned = null;
            if (summarizedSession == null) { return EncoreSerializationStatus.Failure_BadInputData; }

            try
            {
                SummarizedSession v;
                
                // versionTheSummarizedSession fails if any of the info, statistics, settings,
                // events, pressure histogram or IPAP periodic sections is null or fails to
                // convert.
                if (versionTheSummarizedSession(summarizedSession, out v))
                {
                    versioned = v;
                    rc = EncoreSerializationStatus.Success;
                }
                else
                {
                    rc = EncoreSerializationStatus.Failure_Versioning;
                }
            }
            catch (Exception)
            {
                rc = EncoreSerializationStatus.Failure_Versioning;
            }

            return rc;
        }

        /// <summary>
        /// This routine applies Versioning on a given V6 PSTD patient summarized data.
        /// </summary>
        /// <param name="pstd"></param>
        /// <param name="pstdV2"></param>
        /// <returns>EncoreSerializationStatus</returns>
        public static EncoreSerializationStatus ApplyVersioning(PatientSummarizedTherapyData pstd, out PatientSummarizedTherapyDataV2 pstdV2)
        {
            // Status stays Unknown only until one of the paths below sets it.
            EncoreSerializationStatus rc = EncoreSerializationStatus.Unknown;

            pstdV2 = null;

            if (pstd == null) { return EncoreSerializationStatus.Failure_BadInputData; }
            
            try
            {
                // The result is assembled in a local and handed to pstdV2 only after both days and
                // sessions convert, so any failure leaves pstdV2 null.
                PatientSummarizedTherapyDataV2 workingPstdV2 = new PatientSummarizedTherapyDataV2();

                // A null SummarizedDays collection is not an error; the V2 day list is then left
                // as the PatientSummarizedTherapyDataV2 constructor made it.
                if (pstd.SummarizedDays != null)
                {
                    // Days are re-keyed by their converted date. SortedList.Add throws on a
                    // duplicate date, and the catch below turns that into Failure_Versioning.
                    if (versionSummarizedDays(pstd.SummarizedDays, out SortedList<DateTime, SummarizedDay> versionedDailyData))
                    {
                        workingPstdV2.SummarizedDays = new List<SummarizedDay>();

                        // Enumerating SortedList.Values yields days in ascending date order, so
                        // the output list is chronological.
                        foreach (SummarizedDay day in versionedDailyData.Values)
                        {
                            workingPstdV2.SummarizedDays.Add(day);
                        }
                    }
                    else
                    {
                        // A single day that fails aborts the whole record; no partial V2 result is
                        // returned.
                        return EncoreSerializationStatus.Failure_Versioning;
                    }
                }

                // Sessions follow the same rules as days: a null collection is skipped, any
                // failure aborts, and the output is ordered by converted start time.
                if (pstd.SummarizedSessions != null)
                {
                    if (versionSummarizedSessions(pstd.SummarizedSessions, out SortedList<DateTime, SummarizedSession> versionedSummarizedSessions))
                    {
                        workingPstdV2.SummarizedSessions = new List<SummarizedSession>();

                        foreach (SummarizedSession session in versionedSummarizedSessions.Values)
                        {
                            workingPstdV2.SummarizedSessions.Add(session);
                        }
                    }
                    else
                    {
                        return EncoreSerializationStatus.Failure_Versioning;
                    }
                }

                // Reached only when neither the day section nor the session section failed.
                pstdV2 = workingPstdV2;
                rc = EncoreSerializationStatus.Success;
            }
            catch (Exception)
            {
                // Covers exceptions from either section, including duplicate-key errors raised by
                // SortedList.Add inside the helpers.
                rc = EncoreSerializationStatus.Failure_Versioning;
            }

            return rc;
        }

        /// <summary>
        /// This routine versions a list of daily summarized data.
        /// </summary>
        /// <param name="pstdSummarizedDays"></param>
        /// <param name="versionedSummarizedDays"></param>
        /// <returns></returns>
        private static bool versionSummarizedDays(SortedList<DateTime, Zentevik.Obtedex.TherapyDataContainers.PSTD.SummarizedDay> pstdSummarizedDays, out SortedList<DateTime, SummarizedDay> versionedSummarizedDays)
        {
            // Returns false for a null input list or at the first day that fails. On success the
            // out list holds every non-null input day.
            bool rc = false;

            versionedSummarizedDays = null;

            if (pstdSummarizedDays != null)
            {
                if (pstdSummarizedDays.Values == null) { return true; }

                // Keys come from the converted day read back through CtimeStructureToDateTime, so
                // they reflect the stored value rather than the input key. Two days that convert
                // to the same date make Add throw.
                SortedList<DateTime, SummarizedDay> workingVersionedSummarizedDays = new SortedList<DateTime, SummarizedDay>();

                foreach (Zentevik.Obtedex.TherapyDataContainers.PSTD.SummarizedDay day in pstdSummarizedDays.Values)
                {
                    // Null days are skipped silently instead of failing the list; sessions are
                    // handled differently in versionSummarizedSessions.
                    if (day != null)
                    {
                        if (versionTheSummarizedDay(day, out SummarizedDay summarizedDay))
                        {
                            workingVersionedSummarizedDays.Add(summarizedDay.Day.CtimeStructureToDateTime(), summarizedDay);
                        }
                        else
                        {
                            // rc is still false here and versionedSummarizedDays is still null, so
                            // nothing partial escapes.
                            return rc;
                        }
                    }
                }
                versionedSummarizedDays = workingVersionedSummarizedDays;
                rc = true;
            }

            return rc;
        }

        /// <summary>
        /// This routine versions a non-versioned type of SummarizedDay.
        /// </summary>
        /// <param name="pstdSummarizedDay"></param>
        /// <param name="pstdV2SummarizedDay"></param>
        /// <returns></returns>
        private static bool versionTheSummarizedDay(Zentevik.Obtedex.TherapyDataContainers.PSTD.SummarizedDay pstdSummarizedDay, out SummarizedDay pstdV2SummarizedDay)
        {
            // Sections are converted in a fixed order, and any null section or failed helper
            // returns false at once. pstdV2SummarizedDay stays null until every section has been
            // filled in.
            bool rc = false;

            pstdV2SummarizedDay = null;

            if (pstdSummarizedDay != null)
            {
                // The constructor takes the day as a ctime structure, the sleep zone offset as
                // whole seconds and the time zone offset as a float. The uint cast truncates, so
                // an offset of 3 h 30 m 15.8 s becomes 12615.
                SummarizedDay workingTranslated = new SummarizedDay(pstdSummarizedDay.Day.DateTimeToCtimeStructure(), (uint)pstdSummarizedDay.SleepZoneOffset.TotalSeconds, (float)pstdSummarizedDay.TimeZoneOffset);

                workingTranslated.BlowerTimeDuration = pstdSummarizedDay.BlowerTimeDuration;
                workingTranslated.ConnectTimeDuration = pstdSummarizedDay.ConnectTimeDuration;
                // The Suspect flag becomes DuplicateDayDetected when true and None when false,
                // stored as a byte.
                workingTranslated.DuplicateType = (byte)(pstdSummarizedDay.Suspect ? DuplicateDayType.DuplicateDayDetected : DuplicateDayType.None);

                // Intersecting sessions are required: versionIntersectingSessions returns false
                // for a null list, which fails the whole day.
                if (!versionIntersectingSessions(pstdSummarizedDay.IntersectingSessions, out DaySessionInfo[] versionedDaySessionInfoArray)) { return rc; }
                workingTranslated.IntersectingSessions = versionedDaySessionInfoArray;

                // ConnectTimePOU and BlowerTimePOU are required together; either one being null
                // fails the day.
                if (pstdSummarizedDay.ConnectTimePOU == null || pstdSummarizedDay.BlowerTimePOU == null) { return rc; }

                // Fixed two-row jagged array in which row 0 holds ConnectTimePOU entries and row 1
                // holds BlowerTimePOU entries, each in its list's enumeration order. The row index
                // is the only thing in the output that tells the two apart.
                AbsoluteTimeDuration[][] timePOUData = new AbsoluteTimeDuration[2][];
                
                timePOUData[0] = new AbsoluteTimeDuration[pstdSummarizedDay.ConnectTimePOU.Count];

                int index = 0;

                foreach (Zentevik.Obtedex.TherapyDataContainers.PSTD.AbsoluteTimeDuration store in pstdSummarizedDay.ConnectTimePOU)
                {
                    // Each entry is rebuilt as the V2 type, with its absolute time converted to a
                    // ctime structure.
                    AbsoluteTimeDuration nextPOUData = new AbsoluteTimeDuration();
                    nextPOUData.AbsoluteDateTime = store.AbsoluteDateTime.DateTimeToCtimeStructure();
                    // Durations are truncated to whole seconds, so 90.9 s is stored as 90.
                    nextPOUData.Duration = (uint)store.Duration.TotalSeconds;

                    timePOUData[0][index++] = nextPOUData;
                }

                // Sized from BlowerTimePOU, with index reset so that row 1 fills from 0.
                timePOUData[1] = new AbsoluteTimeDuration[pstdSummarizedDay.BlowerTimePOU.Count];

                index = 0;

                foreach (Zentevik.Obtedex.TherapyDataContainers.PSTD.AbsoluteTimeDuration store in pstdSummarizedDay.BlowerTimePOU)
                {
                    AbsoluteTimeDuration nextPOUData = new AbsoluteTimeDuration();
                    nextPOUData.AbsoluteDateTime = store.AbsoluteDateTime.DateTimeToCtimeStructure();
                    nextPOUData.Duration = (uint)store.Duration.TotalSeconds;

                    timePOUData[1][index++] = nextPOUData;
                }

                workingTranslated.AbsoluteTimeDurationData = timePOUData;

                // The byte casts assume each enum value fits in 0 to 255.
                workingTranslated.LastOfDayDeviceDataSource = (byte)pstdSummarizedDay.LastOfDayDeviceDataSource;
                workingTranslated.LastOfDayTherapyMode = (byte)pstdSummarizedDay.LastOfDayTherapyMode;

                // Events, statistics, settings, pressure histograms and oximetry histograms are
                // each mandatory for a day; the first null among them returns false.
                if (pstdSummarizedDay.DayEvents == null) { return rc; }

                byte[] eventPresenceMap;
                RelativeTimeData[][] eventData;

                // versionDayEvents does not test for null itself, so the check above is what
                // guards it.
                if (!versionDayEvents(pstdSummarizedDay.DayEvents, out eventData, out eventPresenceMap)) { return rc; }
                workingTranslated.DayEventPresenceMap = eventPresenceMap;
                workingTranslated.DayEventData = eventData;

                if (pstdSummarizedDay.DayStatistics == null) { return rc; }

                float[] statsData;
                byte[] statsMap;

                // Day statistics reuse the session statistics helper, so negative values are
                // dropped from day data as well.
                if (!versionSessionStatistics(pstdSummarizedDay.DayStatistics, out statsData, out statsMap)) { return rc; }
                workingTranslated.DayStatisticsData = statsData;
                workingTranslated.DayStatisticsMap = statsMap;

                if (pstdSummarizedDay.DaySettings == null) { return rc; }

                float[] settingsData;
                byte[] settingsMap;

                // Day settings reuse the session settings helper and lose negative values the same
                // way.
                if (!versionSessionSettings(pstdSummarizedDay.DaySettings, out settingsData, out settingsMap)) { return rc; }
                workingTranslated.DaySettingsData = settingsData;
                workingTranslated.DaySettingsMap = settingsMap;

                if (pstdSummarizedDay.DayHistograms == null) { return rc; }

                byte[] histogramCounterTypeMap;
                HistogramCounterAtPressureData[][][] histogramData;

                // Day histograms have one more nesting level than session histograms, a list of
                // counters per pressure key, which is why the output is three-dimensional.
                if (!versionDayHistograms(pstdSummarizedDay.DayHistograms, out histogramCounterTypeMap, out histogramData)) { return rc; }
                workingTranslated.EventsAtPressureHistogramMap = histogramCounterTypeMap;
                workingTranslated.EventsAtPressureHistogramData = histogramData;

                if (pstdSummarizedDay.EventsAtOximetryLevelHistogram == null) { return rc; }

                byte[] oximetryHistogramCounterTypeMap;
                HistogramCountersAtOxygenSaturationData[][][] oximetryHistogramData;

                // Oximetry histograms for the day are trimmed of zero counters before flattening,
                // in the same way as pressure histograms.
                if (!versionDayOximetryHistograms(pstdSummarizedDay.EventsAtOximetryLevelHistogram, out oximetryHistogramCounterTypeMap, out oximetryHistogramData)) { return rc; }
                workingTranslated.EventsAtOximetryLevelHistogramMap = oximetryHistogramCounterTypeMap;
                workingTranslated.EventAtOximetryLevelHistogramData = oximetryHistogramData;

                // Published only after every section has succeeded.
                pstdV2SummarizedDay = workingTranslated;
                rc = true;
            }

            return rc;
        }

        /// <summary>
        /// This routine versions daily event data.
        /// </summary>
        /// <param name="events"></param>
        /// <param name="dayEventData"></param>
        /// <param name="eventPresenceMap"></param>
        /// <returns></returns>
        private static bool versionDayEvents(Dictionary<SessionEvents, List<Zentevik.Obtedex.TherapyDataContainers.PSTD.RelativeTimeData>> events, out RelativeTimeData[][] dayEventData, out byte[] eventPresenceMap)
        {
            // Always returns true. A null event list inside the dictionary throws instead, and the
            // public ApplyVersioning overloads report that as Failure_Versioning.
            bool rc = true;

            dayEventData = null;
            eventPresenceMap = null;

            // The two arrays are parallel: eventPresenceMap[k] names the event type whose events
            // sit in dayEventData[k]. Their order is the dictionary's enumeration order, not
            // sorted by type.
            eventPresenceMap = new byte[events.Keys.Count];
            dayEventData = new RelativeTimeData[events.Keys.Count][];

            int nextArrayIndex = 0;

            foreach (KeyValuePair<SessionEvents, List<Zentevik.Obtedex.TherapyDataContainers.PSTD.RelativeTimeData>> typeEventData in events)
            {
                // An event type with an empty list still gets a map entry and a zero-length data
                // array, so the type stays recorded as present.
                eventPresenceMap[nextArrayIndex] = (byte)typeEventData.Key;
                int numberOfEvents = typeEventData.Value.Count;
                dayEventData[nextArrayIndex] = new RelativeTimeData[numberOfEvents];

                int i = 0;
                foreach (Zentevik.Obtedex.TherapyDataContainers.PSTD.RelativeTimeData entry in typeEventData.Value)
                {
                    // Relative time and duration are truncated to whole seconds, the value is
                    // copied unchanged, and the logged location is translated by
                    // SerializationConversions. For example, RelativeTime 125.6 s and Duration
                    // 10.2 s are stored as 125 and 10.
                    RelativeTimeData loggedEvent = new RelativeTimeData((uint)entry.RelativeTime.TotalSeconds, (uint)entry.Duration.TotalSeconds, entry.Value, SerializationConversions.ConvertEventLocationWithinSession(entry.LocationLogged));
                    dayEventData[nextArrayIndex][i] = loggedEvent;
                    i++;
                }

                nextArrayIndex++;
            }

            return rc;
        }

        /// <summary>
        /// This routine versions daily histograms.
        /// </summary>
        /// <param name="histogram"></param>
        /// <param name="histogramCounterTypeMap"></param>
        /// <param name="histogramData"></param>
        /// <returns></returns>
        private static bool versionDayHistograms(Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, List<Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData>>> histogram, out byte[] histogramCounterTypeMap, out HistogramCounterAtPressureData[][][] histogramData)
        {
            // Returns false only for a null histogram. Otherwise it filters, then flattens, and
            // returns true even when nothing survives the filter, in which case both outputs are
            // zero-length arrays.
            bool rc = false;

            histogramCounterTypeMap = null;
            histogramData = null;

            if (histogram != null)
            {
                // The first pass builds a trimmed copy without all-zero entries, empty pressure
                // keys or empty counter types, so the second pass can size its arrays exactly.
                Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, List<Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData>>> workingHistogram = new Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, List<Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData>>>();

                foreach (KeyValuePair<HistogramCounterAtMeasuredValue, SortedList<int, List<Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData>>> counterType in histogram)
                {
                    SortedList<int, List<Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData>> workingSortedList = new SortedList<int, List<Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData>>();

                    foreach (KeyValuePair<int, List<Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData>> dataList in counterType.Value)
                    {
                        List<Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData> workingHistogramCounterData = new List<Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData>();

                        foreach (Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData data in dataList.Value)
                        {
                            // only keep data where at least one of the tracked counter types has a non-zero value
                            if (data.CpapCounterAtPressure != 0.0 || data.EpapCounterAtPressure != 0.0 || data.IpapCounterAtPressure != 0.0)
                            {
                                // The entry is copied into a new source-type object rather than
                                // referenced, so trimming never changes the caller's histogram.
                                var tmp = new Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData(data.Pressure);

                                tmp.CpapCounterAtPressure = data.CpapCounterAtPressure;
                                tmp.EpapCounterAtPressure = data.EpapCounterAtPressure;
                                tmp.IpapCounterAtPressure = data.IpapCounterAtPressure;
                                tmp.DeviceDataSource = data.DeviceDataSource;
                                tmp.TherapyMode = data.TherapyMode;
                                workingHistogramCounterData.Add(tmp);

                            }
                        }
                        // A pressure key is kept only if at least one of its entries survived; a
                        // key whose entries are all zero on CPAP, EPAP and IPAP disappears
                        // entirely.
                        if (workingHistogramCounterData.Count > 0) { workingSortedList.Add(dataList.Key, workingHistogramCounterData); }
                    }
                    // if there was no non-zero data for the histogram type, don't keep the type
                    if (workingSortedList.Count > 0) { workingHistogram.Add(counterType.Key, workingSortedList); }
                }

                // We now have a version that is trimmed of data that doesn't match the criteria for storage
                histogramCounterTypeMap = new byte[workingHistogram.Keys.Count];
                // histogramCounterTypeMap[k] is the counter type whose data is histogramData[k].
                // histogramData[k][i] is the i-th surviving pressure key in ascending key order,
                // and [i][j] is its j-th entry in list order.
                histogramData = new HistogramCounterAtPressureData[workingHistogram.Keys.Count][][];

                int mainArrayIndex = 0;

                foreach (KeyValuePair<HistogramCounterAtMeasuredValue, SortedList<int, List<Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData>>> counterType in workingHistogram)
                {
                    // Counter type narrowed to a byte code that labels row mainArrayIndex.
                    histogramCounterTypeMap[mainArrayIndex] = (byte)counterType.Key;
                    SortedList<int, List<Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData>> workingSortedList = counterType.Value;

                    histogramData[mainArrayIndex] = new HistogramCounterAtPressureData[workingSortedList.Keys.Count][];

                    int i = 0;
                    foreach (List<Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData> data in workingSortedList.Values)
                    {
                        int j = 0;

                        histogramData[mainArrayIndex][i] = new HistogramCounterAtPressureData[data.Count];

                        foreach (Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData typeData in data)
                        {
                            HistogramCounterAtPressureData tmpData = new HistogramCounterAtPressureData(typeData.Pressure);
                            tmpData.CpapCounterAtPressure = typeData.CpapCounterAtPressure;
                            // DeviceDataSource is written into the differently named
                            // DeviceDataSourceType field as a byte.
                            tmpData.DeviceDataSourceType = (byte)typeData.DeviceDataSource;
                            tmpData.EpapCounterAtPressure = typeData.EpapCounterAtPressure;
                            // Where the IPAP counter is zero, the CPAP counter is written in its
                            // place. For example, CPAP 4, EPAP 2, IPAP 0 is stored with IPAP 4,
                            // while CPAP 0, EPAP 3, IPAP 0 survives the filter through EPAP and is
                            // stored with IPAP 0.
                            tmpData.IpapCounterAtPressure = typeData.IpapCounterAtPressure != 0 ? typeData.IpapCounterAtPressure : typeData.CpapCounterAtPressure;
                            tmpData.TherapyMode = (byte)typeData.TherapyMode;
                            histogramData[mainArrayIndex][i][j++] = tmpData;
                        }
                        i++;
                    }
                    mainArrayIndex++;
                }

                // Success is reported even when the trimmed histogram is empty.
                rc = true;
            }

            return rc;
        }

        /// <summary>
        /// This routine versions daily oximetry histograms.
        /// </summary>
        /// <param name="oximetryHistogram"></param>
        /// <param name="histogramCounterTypeMap"></param>
        /// <param name="oximetryHistogramData"></param>
        /// <returns></returns>
        private static bool versionDayOximetryHistograms(Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, List<Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCountersAtOxygenSaturationData>>> oximetryHistogram, out byte[] histogramCounterTypeMap, out HistogramCountersAtOxygenSaturationData[][][] oximetryHistogramData)
        {
            // Same two-pass shape as versionDayHistograms, but with a single counter per entry. An
            // entry survives only if CounterAtOximetryLevel is non-zero, and null input is the
            // only false result.
            bool rc = false;

            histogramCounterTypeMap = null;
            oximetryHistogramData = null;

            if (oximetryHistogram != null)
            {
                Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, List<Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCountersAtOxygenSaturationData>>> workingOximetryHistogram = new Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, List<Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCountersAtOxygenSaturationData>>>();

                foreach (KeyValuePair<HistogramCounterAtMeasuredValue, SortedList<int, List<Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCountersAtOxygenSaturationData>>> counterType in oximetryHistogram)
                {
                    SortedList<int, List<Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCountersAtOxygenSaturationData>> workingSortedList = new SortedList<int, List<Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCountersAtOxygenSaturationData>>();

                    foreach (KeyValuePair<int, List<Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCountersAtOxygenSaturationData>> dataList in counterType.Value)
                    {
                        List<Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCountersAtOxygenSaturationData> workingHistogramCounterData = new List<Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCountersAtOxygenSaturationData>();

                        foreach (Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCountersAtOxygenSaturationData data in dataList.Value)
                        {
                            // only keep data where data has a non-zero value
                            if (data.CounterAtOximetryLevel != 0.0)
                            {
                                // Only the oximetry level, the counter and the device data source
                                // are carried into the copy; no other field of the entry reaches
                                // the output.
                                var tmp = new Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCountersAtOxygenSaturationData(data.OximetryLevel);

                                tmp.CounterAtOximetryLevel = data.CounterAtOximetryLevel;
                                tmp.DeviceDataSource = data.DeviceDataSource;

                                workingHistogramCounterData.Add(tmp);

                            }
                        }
                        // Keys whose entries were all zero are dropped here, and types left with
                        // no keys are dropped just below.
                        if (workingHistogramCounterData.Count > 0) { workingSortedList.Add(dataList.Key, workingHistogramCounterData); }
                    }
                    // if there was no non-zero data for the histogram type, don't keep the type
                    if (workingSortedList.Count > 0) { workingOximetryHistogram.Add(counterType.Key, workingSortedList); }
                }

                // We now have a version that is trimmed of data that doesn't match the criteria for storage
                histogramCounterTypeMap = new byte[workingOximetryHistogram.Keys.Count];
                // histogramCounterTypeMap[k] labels oximetryHistogramData[k]. Its rows follow
                // ascending int keys and its columns follow list order.
                oximetryHistogramData = new HistogramCountersAtOxygenSaturationData[workingOximetryHistogram.Keys.Count][][];

                int mainArrayIndex = 0;

                foreach (KeyValuePair<HistogramCounterAtMeasuredValue, SortedList<int, List<Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCountersAtOxygenSaturationData>>> counterType in workingOximetryHistogram)
                {
                    histogramCounterTypeMap[mainArrayIndex] = (byte)counterType.Key;
                    SortedList<int, List<Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCountersAtOxygenSaturationData>> workingSortedList = counterType.Value;

                    oximetryHistogramData[mainArrayIndex] = new HistogramCountersAtOxygenSaturationData[workingSortedList.Keys.Count][];

                    int i = 0;
                    foreach (List<Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCountersAtOxygenSaturationData> data in workingSortedList.Values)
                    {
                        int j = 0;

                        oximetryHistogramData[mainArrayIndex][i] = new HistogramCountersAtOxygenSaturationData[data.Count];

                        foreach (Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCountersAtOxygenSaturationData typeData in data)
                        {
                            HistogramCountersAtOxygenSaturationData tmpData = new HistogramCountersAtOxygenSaturationData(typeData.OximetryLevel);
                            tmpData.CounterAtOximetryLevel = typeData.CounterAtOximetryLevel;
                            // Device data source narrowed to a byte.
                            tmpData.DeviceDataSource = (byte)typeData.DeviceDataSource;
                            oximetryHistogramData[mainArrayIndex][i][j++] = tmpData;
                        }
                        i++;
                    }
                    mainArrayIndex++;
                }

                rc = true;
            }

            return rc;
        }

        /// <summary>
        /// This routign versions daily reported sessions.
        /// </summary>
        /// <param name="nonVersioned"></param>
        /// <param name="versioned"></param>
        /// <returns></returns>
        private static bool versionIntersectingSessions(SortedList<DateTime, Zentevik.Obtedex.TherapyDataContainers.PSTD.DaySessionInfo> nonVersioned, out DaySessionInfo[] versioned)
        {
            // A null list returns false, which versionTheSummarizedDay treats as a failed day. An
            // empty list returns true with a zero-length array.
            bool rc = false;

            versioned = null;

            if (nonVersioned != null)
            {
                // The output array follows the ascending key order of the source SortedList; the
                // keys themselves are not carried over, only their order.
                DaySessionInfo[] workingVersioned = new DaySessionInfo[nonVersioned.Keys.Count];

                int i = 0;

                foreach (Zentevik.Obtedex.TherapyDataContainers.PSTD.DaySessionInfo session in nonVersioned.Values)
                {
                    // A null session entry makes versionDaySessionInfo return false, which fails
                    // this list and with it the day.
                    if (!versionDaySessionInfo(session, out DaySessionInfo dayInfo)) { return rc; }
                    workingVersioned[i++] = dayInfo;
                }

                rc = true;
                versioned = workingVersioned;
            }

            return rc;
        }

        /// <summary>
        /// This routine versions a sorted list of SummarizedSessions where the key is the session start time.
        /// </summary>
        /// <param name="pstdSummarizedSessions"></param>
        /// <param name="versionedSummarizedSessions"></param>
        /// <returns>bool, where true indicates success, false otherwise</returns>
        private static bool versionSummarizedSessions(SortedList<DateTime, Zentevik.Obtedex.TherapyDataContainers.PSTD.SummarizedSession> pstdSummarizedSessions, out SortedList<DateTime, SummarizedSession> versionedSummarizedSessions)
        {
            // Returns false for a null input list or at the first session that fails. On success
            // the out list holds every input session, keyed by converted start time.
            bool rc = false;

            versionedSummarizedSessions = null;

            if (pstdSummarizedSessions != null)
            {
                if (pstdSummarizedSessions.Values == null) { return true; }

                SortedList<DateTime, SummarizedSession> workingVersionedSummarizedSessions = new SortedList<DateTime, SummarizedSession>();

                foreach (Zentevik.Obtedex.TherapyDataContainers.PSTD.SummarizedSession session in pstdSummarizedSessions.Values)
                {
                    // Unlike days, a null session is not skipped: versionTheSummarizedSession
                    // returns false for it and the whole list fails.
                    if(!versionTheSummarizedSession(session, out SummarizedSession versionedSession))
                    {
                        return rc;
                    }

                    // Two sessions whose converted start times are equal make Add throw, which
                    // ApplyVersioning reports as Failure_Versioning.
                    workingVersionedSummarizedSessions.Add(versionedSession.Information.StartTime.CtimeStructureToDateTime(),versionedSession);
                }
                versionedSummarizedSessions = workingVersionedSummarizedSessions;
                rc = true;
            }

            return rc;
        }

        /// <summary>
        /// This routine versions a V6 SummarizedSession PSTD type.
        /// </summary>
        /// <param name="pstdSummarizedSession"></param>
        /// <param name="pstdV2SummarizedSession"></param>
        /// <returns>bool, where true indicates success, false otherwise</returns>
        private static bool versionTheSummarizedSession(Zentevik.Obtedex.TherapyDataContainers.PSTD.SummarizedSession pstdSummarizedSession, out SummarizedSession pstdV2SummarizedSession)
        {
            // Sections are converted in this order: info, statistics, settings, events, pressure
            // histogram, oximetry histogram, then IPAP min and max periodic data. The first null
            // or failed section returns false and leaves the out value null.
            bool rc = false;

            pstdV2SummarizedSession = null;

            if (pstdSummarizedSession != null)
            {
                // Convert Session Info.
                if (!versionSessionInfo(pstdSummarizedSession.Information, out SessionInfo sessionInfo)) { return false; }

                // The session object is built around the converted info first; every later section
                // only fills properties of this local object.
                SummarizedSession workingPstdV2 = new SummarizedSession(sessionInfo);

                // Convert Session Statistics
                if (pstdSummarizedSession.SessionStatistics == null) { return false; }

                float[] statsData;
                byte[] statsMap;
                
                if (!versionSessionStatistics(pstdSummarizedSession.SessionStatistics, out statsData, out statsMap)) { return false; }
                // Negative statistics are dropped, so the map can be shorter than the source
                // dictionary.
                workingPstdV2.SessionStatisticsData = statsData;
                workingPstdV2.SessionStatisticsMap = statsMap;

                // Convert Session Settings.
                if (pstdSummarizedSession.SessionSettings == null) { return false; }

                float[] settingsData;
                byte[] settingsMap;

                // Negative settings are dropped in the same way, and map and data stay
                // index-aligned.
                if (!versionSessionSettings(pstdSummarizedSession.SessionSettings, out settingsData, out settingsMap)) { return false; }
                workingPstdV2.SessionSettingsData = settingsData;
                workingPstdV2.SessionSettingsMap = settingsMap;

                // Convert Session Event Data
                if (pstdSummarizedSession.SessionEvents == null) { return false; }

                byte[] eventPresenceMap;
                RelativeTimeData[][] eventData;

                // Session events use the same map-plus-rows layout as day events.
                if(!versionSessionEvents(pstdSummarizedSession.SessionEvents, out eventData, out eventPresenceMap)) { return false; }
                workingPstdV2.SessionEventTypeMap = eventPresenceMap;
                workingPstdV2.SessionEventData = eventData;

                // Convert Pressure Histograms
                if (pstdSummarizedSession.EventsAtPressureHistogram == null) { return false; }

                byte[] histogramCounterTypeMap;
                HistogramCounterAtPressureData[][] histogramData;

                // Session histograms hold one counter record per pressure key, so the output is
                // two-dimensional, unlike the day version.
                if (!versionSessionHistogram(pstdSummarizedSession.EventsAtPressureHistogram, out histogramData, out histogramCounterTypeMap)) {return false;}
                workingPstdV2.EventsAtPressureHistogramData = histogramData;
                workingPstdV2.EventsAtPressureHistogramMap = histogramCounterTypeMap;

                // Convert Oximetry Histograms
                byte[] oximetryHistogramCounterTypeMap;
                HistogramCountersAtOxygenSaturationData[][] oximetryHistogramData;

                // Oximetry output uses the same type-map-plus-rows layout as the pressure
                // histogram, trimmed of zero counters.
                if (!versionSessionOximetryHistogram(pstdSummarizedSession.EventsAtOximetryLevelHistogram, out oximetryHistogramData, out oximetryHistogramCounterTypeMap)) {return false;}
                workingPstdV2.EventAtOximetryLevelHistogramData = oximetryHistogramData;
                workingPstdV2.EventsAtOximetryLevelHistogramMap = oximetryHistogramCounterTypeMap;

                // Convert IPAP pressure periodic data
                if (pstdSummarizedSession.MinIpapPressurePeriodic == null || pstdSummarizedSession.MaxIpapPressurePeriodic == null) { return false; }

                // Row 0 holds MinIpapPressurePeriodic points and row 1 holds
                // MaxIpapPressurePeriodic points; the row index is the only marker of which is
                // which.
                RelativeTimePeriodicData[][] timePeriodicData = new RelativeTimePeriodicData[2][];

                timePeriodicData[0] = new RelativeTimePeriodicData[pstdSummarizedSession.MinIpapPressurePeriodic.Count];
                int index = 0;
                foreach (Zentevik.Obtedex.TherapyDataContainers.PSTD.RelativeTimePeriodicData minDataPoint in pstdSummarizedSession.MinIpapPressurePeriodic)
                {
                    // Samples are copied into a fresh int array, so the output does not share the
                    // source list.
                    int[] periodicData = new int[minDataPoint.PeriodicData.Count];
                    int i = 0;

                    foreach (int sample in minDataPoint.PeriodicData)
                    {
                        periodicData[i++] = sample;
                    }
                    // Relative time is truncated to whole seconds and Period is passed through
                    // unchanged. For example, a point at 61.5 s with samples 8, 9 and 10 becomes
                    // relative time 61 with the same period and the array [8, 9, 10].
                    timePeriodicData[0][index++] = new RelativeTimePeriodicData((uint)minDataPoint.RelativeTime.TotalSeconds, minDataPoint.Period, periodicData);
                }

                timePeriodicData[1] = new RelativeTimePeriodicData[pstdSummarizedSession.MaxIpapPressurePeriodic.Count];
                index = 0;
                foreach (Zentevik.Obtedex.TherapyDataContainers.PSTD.RelativeTimePeriodicData maxDataPoint in pstdSummarizedSession.MaxIpapPressurePeriodic)
                {
                    int[] periodicData = new int[maxDataPoint.PeriodicData.Count];
                    int i = 0;

                    foreach (int sample in maxDataPoint.PeriodicData)
                    {
                        periodicData[i++] = sample;
                    }
                    // Max points are converted exactly like min points, into row 1.
                    timePeriodicData[1][index++] = new RelativeTimePeriodicData((uint)maxDataPoint.RelativeTime.TotalSeconds, maxDataPoint.Period, periodicData);
                }
                // Assigned only after both rows are complete, just before the session is
                // published.
                workingPstdV2.RelativeTimePeriodicData = timePeriodicData;
                pstdV2SummarizedSession = workingPstdV2;
                rc = true;
            }

            return rc;
        }

        /// <summary>
        /// This routine versions session histogram types and data.
        /// </summary>
        /// <param name="histogram"></param>
        /// <param name="histogramData"></param>
        /// <param name="histogramCounterMap"></param>
        /// <returns>bool, where true indicates success, false otherwise</returns>
        private static bool versionSessionHistogram(Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData>> histogram, out HistogramCounterAtPressureData[][] histogramData, out byte[] histogramCounterMap)
        {
            // Always returns true; it enumerates the histogram directly, so the caller's null
            // check is what guards against null input.
            bool rc = true;

            histogramData = null;
            histogramCounterMap = null;

            // The first pass copies only entries with a non-zero CPAP, EPAP or IPAP counter, and
            // drops counter types left with no entries.
            Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData>> workingHistogram = new Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData>>();

            foreach (KeyValuePair<HistogramCounterAtMeasuredValue, SortedList<int, Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData>> counterType in histogram)
            {
                SortedList<int, Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData> workingSortedList = new SortedList<int, Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData>();

                foreach (KeyValuePair<int, Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData> pressureData in counterType.Value)
                {
                    // only keep data where at least one of the tracked counter types has a non-zero value
                    if (pressureData.Value.CpapCounterAtPressure != 0.0 || pressureData.Value.EpapCounterAtPressure != 0.0 || pressureData.Value.IpapCounterAtPressure != 0.0)
                    {
                        var tmp = new Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData(pressureData.Value.Pressure);

                        tmp.CpapCounterAtPressure = pressureData.Value.CpapCounterAtPressure;
                        tmp.EpapCounterAtPressure = pressureData.Value.EpapCounterAtPressure;
                        tmp.IpapCounterAtPressure = pressureData.Value.IpapCounterAtPressure;
                        tmp.DeviceDataSource = pressureData.Value.DeviceDataSource;
                        tmp.TherapyMode = pressureData.Value.TherapyMode;
                        // The pressure key is reused unchanged; because the source is itself a
                        // SortedList keyed by int, keys stay unique and Add cannot collide.
                        workingSortedList.Add(pressureData.Key, tmp);

                    }
                }
                // if there was no non-zero data for the histogram type, don't keep the type
                if (workingSortedList.Count > 0) { workingHistogram.Add(counterType.Key, workingSortedList); }
            }

            // We now have a version that is trimmed of data that doesn't match the criteria for storage
            histogramCounterMap = new byte[workingHistogram.Keys.Count];
            // histogramCounterMap[k] names the counter type of row histogramData[k]. Each row
            // lists the surviving entries in ascending pressure-key order.
            histogramData = new HistogramCounterAtPressureData[workingHistogram.Keys.Count][];

            int mainArrayIndex = 0;

            foreach (KeyValuePair<HistogramCounterAtMeasuredValue, SortedList<int, Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData>> counterType in workingHistogram)
            {
                histogramCounterMap[mainArrayIndex] = (byte)counterType.Key;
                SortedList<int, Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData> workingSortedList = counterType.Value;

                histogramData[mainArrayIndex] = new HistogramCounterAtPressureData[workingSortedList.Values.Count];

                int i = 0;
                foreach (Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData data in workingSortedList.Values)
                {
                    HistogramCounterAtPressureData tmpData = new HistogramCounterAtPressureData(data.Pressure);
                    tmpData.CpapCounterAtPressure = data.CpapCounterAtPressure;
                    tmpData.DeviceDataSourceType = (byte)data.DeviceDataSource;
                    tmpData.EpapCounterAtPressure = data.EpapCounterAtPressure;
                    // IPAP falls back to CPAP when zero, as in versionDayHistograms, so CPAP 6
                    // with IPAP 0 is stored with IPAP 6.
                    tmpData.IpapCounterAtPressure = data.IpapCounterAtPressure != 0 ? data.IpapCounterAtPressure : data.CpapCounterAtPressure;
                    tmpData.TherapyMode = (byte)data.TherapyMode;
                    histogramData[mainArrayIndex][i] = tmpData;
                    i++;
                }
                mainArrayIndex++;
            }

            return rc;
        }

        /// <summary>
        /// This routine versions session oximetry histogram types and data.
        /// </summary>
        /// <param name="oximetryHistogram"></param>
        /// <param name="oximetryHistogramData"></param>
        /// <param name="histogramCounterMap"></param>
        /// <returns></returns>
        private static bool versionSessionOximetryHistogram(Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCountersAtOxygenSaturationData>> oximetryHistogram, out HistogramCountersAtOxygenSaturationData[][] oximetryHistogramData, out Byte[] histogramCounterMap)
        {
            // Always returns true. It drops entries whose counter is zero and counter types left
            // empty, then flattens the rest into a byte map and one row per type.
            bool rc = true;

            oximetryHistogramData = null;
            histogramCounterMap = null;

            Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCountersAtOxygenSaturationData>> workingHistogram = new Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCountersAtOxygenSaturationData>>();

            foreach (KeyValuePair<HistogramCounterAtMeasuredValue, SortedList<int, Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCountersAtOxygenSaturationData>> counterType in oximetryHistogram)
            {
                SortedList<int, Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCountersAtOxygenSaturationData> workingSortedList = new SortedList<int, Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCountersAtOxygenSaturationData>();

                foreach (KeyValuePair<int, Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCountersAtOxygenSaturationData> oximetryData in counterType.Value)
                {
                    // only keep data where data has a non-zero value
                    if (oximetryData.Value.CounterAtOximetryLevel != 0.0 )
                    {
                        var tmp = new Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCountersAtOxygenSaturationData(oximetryData.Value.OximetryLevel);
                        
                        tmp.CounterAtOximetryLevel = oximetryData.Value.CounterAtOximetryLevel;
                        tmp.DeviceDataSource = oximetryData.Value.DeviceDataSource;

                        // Keys come from a source SortedList keyed by int, so they are unique and
                        // Add cannot collide.
                        workingSortedList.Add(oximetryData.Key, tmp);

                    }
                }
                // if there was no non-zero data for the histogram type, don't keep the type
                if (workingSortedList.Count > 0) { workingHistogram.Add(counterType.Key, workingSortedList); }
            }

            // We now have a version that is trimmed of data that doesn't match the criteria for storage
            histogramCounterMap = new byte[workingHistogram.Keys.Count];
            // histogramCounterMap[k] labels oximetryHistogramData[k], whose entries follow
            // ascending int key order.
            oximetryHistogramData = new HistogramCountersAtOxygenSaturationData[workingHistogram.Keys.Count][];

            int mainArrayIndex = 0;

            foreach (KeyValuePair<HistogramCounterAtMeasuredValue, SortedList<int, Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCountersAtOxygenSaturationData>> counterType in workingHistogram)
            {
                histogramCounterMap[mainArrayIndex] = (byte)counterType.Key;
                SortedList<int, Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCountersAtOxygenSaturationData> workingSortedList = counterType.Value;

                oximetryHistogramData[mainArrayIndex] = new HistogramCountersAtOxygenSaturationData[workingSortedList.Values.Count];

                int i = 0;
                foreach (Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCountersAtOxygenSaturationData data in workingSortedList.Values)
                {
                    HistogramCountersAtOxygenSaturationData tmpData = new HistogramCountersAtOxygenSaturationData(data.OximetryLevel);
                    tmpData.CounterAtOximetryLevel = data.CounterAtOximetryLevel;
                    tmpData.DeviceDataSource = (byte)data.DeviceDataSource;
                    oximetryHistogramData[mainArrayIndex][i] = tmpData;
                    i++;
                }
                mainArrayIndex++;
            }

            return rc;
        }

        /// <summary>
        /// This routine versions session event map and data.
        /// </summary>
        /// <param name="events"></param>
        /// <param name="sessionEventData"></param>
        /// <param name="eventPresenceMap"></param>
        /// <returns></returns>
        private static bool versionSessionEvents(Dictionary<SessionEvents, List<Zentevik.Obtedex.TherapyDataContainers.PSTD.RelativeTimeData>> events, out RelativeTimeData[][] sessionEventData, out byte[] eventPresenceMap)
        {
            // Same behaviour as versionDayEvents, producing the session's event type map and data.
            // It always returns true and relies on the caller's null check.
            bool rc = true;

            sessionEventData = null;
            eventPresenceMap = null;

            // The map and data arrays are parallel by index and follow the dictionary's
            // enumeration order.
            eventPresenceMap = new byte[events.Keys.Count];
            sessionEventData = new RelativeTimeData[events.Keys.Count][];

            int nextArrayIndex = 0;

            foreach (KeyValuePair<SessionEvents, List<Zentevik.Obtedex.TherapyDataContainers.PSTD.RelativeTimeData>> typeEventData in events)
            {
                // A type with an empty event list still gets a map entry and a zero-length row.
                eventPresenceMap[nextArrayIndex] = (byte)typeEventData.Key;
                int numberOfEvents = typeEventData.Value.Count;
                sessionEventData[nextArrayIndex] = new RelativeTimeData[numberOfEvents];

                int i = 0;
                foreach (Zentevik.Obtedex.TherapyDataContainers.PSTD.RelativeTimeData entry in typeEventData.Value)
                {
                    // Relative time and duration are truncated to whole seconds, the value is
                    // copied as is, and the location is converted by SerializationConversions.
                    RelativeTimeData loggedEvent = new RelativeTimeData((uint)entry.RelativeTime.TotalSeconds, (uint)entry.Duration.TotalSeconds, entry.Value, SerializationConversions.ConvertEventLocationWithinSession(entry.LocationLogged));
                    sessionEventData[nextArrayIndex][i] = loggedEvent;
                    i++;
                }

                nextArrayIndex++;
            }

            return rc;
        }

        /// <summary>
        /// This routine versions session statistics type and session statistics.
        /// </summary>
        /// <param name="stats"></param>
        /// <param name="statisticsData"></param>
        /// <param name="statisticsMap"></param>
        /// <returns>bool, where true indicates success, false otherwise</returns>
        private static bool versionSessionStatistics(Dictionary<Statistics, float> stats,out float[] statisticsData, out byte[] statisticsMap)
        {
            // Null input returns false. Otherwise only values greater than or equal to zero are
            // kept, so negative values are left out, and so is NaN, which fails the comparison.
            bool rc = false;

            statisticsData = null;
            statisticsMap = null;

            if (stats != null)
            {
                // first figure out how many statistics are in the input
                int numberOfStats = 0;

                // A counting pass sizes both arrays exactly before they are filled.
                foreach (float value in stats.Values)
                {
                    if (value >= 0.0f) { numberOfStats++; }
                }

                statisticsData = new float[numberOfStats];
                statisticsMap = new byte[numberOfStats];

                // For example, {A: 1.5, B: -1, C: 0} yields statisticsMap [A, C] and
                // statisticsData [1.5, 0]; zero is kept because the test is >= 0. Map and data
                // stay parallel by index.
                int i = 0;
                foreach (KeyValuePair<Statistics, float> stat in stats)
                {
                    if (stat.Value >= 0.0f)
                    {
                        // Statistic type narrowed to a byte code.
                        statisticsMap[i] = (byte)stat.Key;
                        statisticsData[i] = stat.Value;
                        i++;
                    }
                }
                rc = true;
            }
            
            return rc;
        }

        /// <summary>
        /// This routine versions session settings type and session settings.
        /// </summary>
        /// <param name="settings"></param>
        /// <param name="settingsData"></param>
        /// <param name="settingsMap"></param>
        /// <returns></returns>
        private static bool versionSessionSettings(Dictionary<Settings, float> settings, out float[] settingsData, out byte[] settingsMap)
        {
            // Same rules as versionSessionStatistics: null input returns false, and negative or
            // NaN values are left out.
            bool rc = false;

            settingsData = null;
            settingsMap = null;

            if (settings != null)
            {
                // first figure out how many settings are in the input
                int numberOfSettings = 0;

                // Counting pass so both arrays are sized exactly.
                foreach (float value in settings.Values)
                {
                    if (value >= 0.0f) { numberOfSettings++; }
                }

                settingsData = new float[numberOfSettings];
                settingsMap = new byte[numberOfSettings];

                int i = 0;
                // For example, {X: 10, Y: -1} yields settingsMap [X] and settingsData [10].
                foreach (KeyValuePair<Settings, float> setting in settings)
                {
                    if (setting.Value >= 0.0f)
                    {
                        settingsMap[i] = (byte)setting.Key;
                        settingsData[i] = setting.Value;
                        i++;
                    }
                }
                rc = true;
            }

            return rc;
        }

        /// <summary>
        /// This routine versions a non-versioned SessionInfo PSTD type.
        /// </summary>
        /// <param name="nonVersioned"></param>
        /// <param name="versioned"></param>
        /// <returns></returns>
        private static bool versionSessionInfo(Zentevik.Obtedex.TherapyDataContainers.PSTD.SessionInfo nonVersioned,out SessionInfo versioned)
        {
            // Null input returns false, which fails the whole session.
            bool rc = false;

            versioned = null;

            if (nonVersioned != null)
            {
                // Transport, therapy mode and data source become bytes, the start time becomes a
                // ctime structure and the duration becomes whole seconds; the serial number and
                // session ID pass through unchanged.
                SessionInfo working = new SessionInfo((byte)nonVersioned.Transport, (byte)nonVersioned.TherapyMode, (byte)nonVersioned.DataSource,
                                               nonVersioned.DeviceSerialNumber, nonVersioned.StartTime.DateTimeToCtimeStructure(), (uint)nonVersioned.Duration.TotalSeconds, nonVersioned.SessionID);

                working.HasDetailData = nonVersioned.HasDetailData;
                working.HasWaveForm = nonVersioned.HasWaveForm;
                // ChannelTypes are copied only when HasWaveForm is set; otherwise the field is
                // left as the SessionInfo constructor made it. With HasWaveForm true, a null
                // ChannelTypes list throws.
                if (nonVersioned.HasWaveForm)
                {
                    working.ChannelTypes = new byte[nonVersioned.ChannelTypes.Count];
                    // Copies every channel type in list order, narrowing each one to a byte.
                    for (int i = 0; i <= nonVersioned.ChannelTypes.Count - 1; i++)
                    {
                        working.ChannelTypes[i] = (byte)nonVersioned.ChannelTypes[i];
                    }
                }

                versioned = working;
                rc = true;
            }

            return rc;
        }

        /// <summary>
        /// This routine versions a non-versioned DaySessionInfo PSTD type.
        /// </summary>
        /// <param name="nonVersioned"></param>
        /// <param name="versioned"></param>
        /// <returns></returns>
        private static bool versionDaySessionInfo(Zentevik.Obtedex.TherapyDataContainers.PSTD.DaySessionInfo nonVersioned, out DaySessionInfo versioned)
        {
            // Builds the nested SessionInfo with the same field mapping as versionSessionInfo,
            // then wraps it with the day-specific durations and start time.
            bool rc = false;

            versioned = null;

            if (nonVersioned != null)
            {
                // nonVersioned.SessionInfo is used without a null test, so a null nested info
                // throws rather than returning false, and ApplyVersioning reports that as
                // Failure_Versioning.
                SessionInfo sessionInfo = new SessionInfo((byte)nonVersioned.SessionInfo.Transport,(byte)nonVersioned.SessionInfo.TherapyMode,(byte)nonVersioned.SessionInfo.DataSource,
                                                nonVersioned.SessionInfo.DeviceSerialNumber,nonVersioned.SessionInfo.StartTime.DateTimeToCtimeStructure(),(uint)nonVersioned.SessionInfo.Duration.TotalSeconds,nonVersioned.SessionInfo.SessionID);

                sessionInfo.HasDetailData = nonVersioned.SessionInfo.HasDetailData;
                sessionInfo.HasWaveForm = nonVersioned.SessionInfo.HasWaveForm;
                // Channel types are copied only for sessions flagged with a waveform, as in
                // versionSessionInfo.
                if (nonVersioned.SessionInfo.HasWaveForm)
                {
                    sessionInfo.ChannelTypes = new byte[nonVersioned.SessionInfo.ChannelTypes.Count];
                    for (int i = 0; i <= nonVersioned.SessionInfo.ChannelTypes.Count - 1; i++)
                    {
                        sessionInfo.ChannelTypes[i] = (byte)nonVersioned.SessionInfo.ChannelTypes[i];
                    }
                }

                // Connect duration in the day, session duration in the day and total connect time
                // are truncated to whole seconds, and the day-relative start time becomes a ctime
                // structure. For example, a SessionDurationInDay of 2 h 0 m 0.4 s is stored as
                // 7200.
                DaySessionInfo workingVersioned = new DaySessionInfo((uint)nonVersioned.SessionConnectDurationInDay.TotalSeconds, (uint)nonVersioned.SessionDurationInDay.TotalSeconds,
                                                                                sessionInfo, nonVersioned.DayRelativeStartTime.DateTimeToCtimeStructure(), (uint)nonVersioned.TotalConnect.TotalSeconds);

                versioned = workingVersioned;
                rc = true;
            }

            return rc;
        }
    }
}
