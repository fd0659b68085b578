/*
 * Converts the in-memory patient summarized therapy data (PSTD) containers into the version 1
 * serialization types, either as a whole patient summary or as a single day or session. The public
 * ApplyVersioning overloads check for null input and call private helpers that each return true or
 * false. Any false result, or any exception thrown while converting, becomes Failure_Versioning.
 * The helpers turn keyed collections into parallel arrays: a byte map of key codes plus a data
 * array at the same index. They turn DateTime values into ctime structures and TimeSpan values
 * into whole seconds. Every member is static and no state is shared between calls.
 */
using System;
using System.Collections.Generic;

using Encore.Utilities;
using Zentevik.Obtedex.TherapyDataContainers.PSTD;
using Encore.DAL.Serialization.Types;

namespace Encore.DAL.Serialization.PSTDv1
{
    /// <summary>
    /// Describes itself as version 1 of the PatientSummarizedTherapyData stored type through
    /// IVersionEncoreTypes, and holds the static conversions into the PSTDv1 types.
    /// </summary>
    internal class VersionPSTDasV1 : IVersionEncoreTypes
    {
        #region IVersionEncoreTypes Members

        /// <summary>
        /// Fixed version number that this converter reports through IVersionEncoreTypes.
        /// </summary>
        public int Version => 1;

        /// <summary>
        /// The stored therapy data type that this version applies to, reported alongside Version.
        /// </summary>
        public Zentevik.Obtedex.TherapyDataContainers.Base.StoredTherapyDataTypes Type => Zentevik.Obtedex.TherapyDataContainers.Base.StoredTherapyDataTypes.PatientSummarizedTherapyData;

        #endregion

        /// <summary>
        /// Converts one summarized day. It returns Failure_BadInputData for null, Success with the
        /// converted day, or Failure_Versioning when conversion returns false or throws. The out
        /// value is set only on success.
        /// </summary>
        public static EncoreSerializationStatus ApplyVersioning(Zentevik.Obtedex.TherapyDataContainers.PSTD.SummarizedDay summarizedDay, out PSTDv1.SummarizedDay versioned)
        {
            // Starts as Unknown, but every path below overwrites it before returning.
            EncoreSerializationStatus status = EncoreSerializationStatus.Unknown;
            versioned = null;

            // Null input is reported as bad input data rather than as a versioning failure, so
            // callers can tell the two apart.
            if (summarizedDay == null)
            {
                return EncoreSerializationStatus.Failure_BadInputData;
            }

            // Exceptions from the nested converters, such as an invalid cast or a duplicate
            // sorted-list key, are caught here and reported as Failure_Versioning instead of being
            // passed on.
            try
            {
                PSTDv1.SummarizedDay versionedSummarizedDay;
                // The converted day is assigned to the out parameter only after the full
                // conversion succeeds, so a failure always leaves versioned as null.
                if (versionTheSummarizedDay(summarizedDay, out versionedSummarizedDay))
                {
                    versioned = versionedSummarizedDay;
                    status = EncoreSerializationStatus.Success;
                }
                else
                {
                    status = EncoreSerializationStatus.Failure_Versioning;
                }
            }
            catch (Exception)
            {
                // Every exception is reduced to the same status, and the exception details are not
                // kept.
                status = EncoreSerializationStatus.Failure_Versioning;
            }
            return status;
        }

        /// <summary>
        /// Session counterpart of the day overload, with the same status rules:
        /// Failure_BadInputData for null, Success, or Failure_Versioning on false or on an
        /// exception.
        /// </summary>
        public static EncoreSerializationStatus ApplyVersioning(Zentevik.Obtedex.TherapyDataContainers.PSTD.SummarizedSession summarizedSession, out PSTDv1.SummarizedSession versioned)
        {
            EncoreSerializationStatus status = EncoreSerializationStatus.Unknown;
            versioned = null;

            if (summarizedSession == null)
            {
                return EncoreSerializationStatus.Failure_BadInputData;
            }

            try
            {
                PSTDv1.SummarizedSession versionedSummarizedSession;
                // Conversion fails as a whole if any required part of the session is null, such as
                // its information, statistics, settings, events, histogram or periodic IPAP data.
                if (versionTheSummarizedSession(summarizedSession, out versionedSummarizedSession))
                {
                    versioned = versionedSummarizedSession;
                    status = EncoreSerializationStatus.Success;
                }
                else
                {
                    status = EncoreSerializationStatus.Failure_Versioning;
                }
            }
            catch (Exception)
            {
                status = EncoreSerializationStatus.Failure_Versioning;
            }
            return status;
        }

        /// <summary>
        /// Converts a whole patient summary by converting its days and then its sessions. The first
        /// day or session that fails stops the work and returns Failure_Versioning without
        /// assigning pstdV1.
        /// </summary>
        public static EncoreSerializationStatus ApplyVersioning(Zentevik.Obtedex.TherapyDataContainers.PSTD.PatientSummarizedTherapyData pstd, out PSTDv1.PatientSummarizedTherapyDataV1 pstdV1)
        {
            EncoreSerializationStatus status = EncoreSerializationStatus.Unknown;
            pstdV1 = null;

            if (pstd == null)
            {
                return EncoreSerializationStatus.Failure_BadInputData;
            }

            try
            {
                // Built in a local variable and published through the out parameter only at the
                // end, so a failure partway through never exposes a half-filled object.
                PatientSummarizedTherapyDataV1 pstdV1_l = new PatientSummarizedTherapyDataV1();

                // A null day collection is skipped and leaves the output's SummarizedDays
                // unassigned here, which is not treated as an error.
                if (pstd.SummarizedDays != null)
                {
                    // Returns the converted days re-keyed by their converted day value. The
                    // SortedList keeps them in ascending date order.
                    if (versionSummarizedDays(pstd.SummarizedDays, out SortedList<DateTime, SummarizedDay> versionedSummarizedDaysL))
                    {
                        pstdV1_l.SummarizedDays = new List<SummarizedDay>();
                        // Copies the sorted values into a plain list, so the v1 list is ordered by
                        // day. For example, days keyed 3 March and 1 March come out as 1 March, 3
                        // March.
                        foreach (SummarizedDay summarizedDay in versionedSummarizedDaysL.Values)
                        {
                            pstdV1_l.SummarizedDays.Add(summarizedDay);
                        }
                    }
                    else
                    {
                        // One unconvertible day fails the whole summary, so pstdV1 stays null.
                        status = EncoreSerializationStatus.Failure_Versioning;
                        return status;
                    }
                }

                // Sessions follow the same rules as days: a null collection is skipped and any
                // failed session aborts the whole conversion.
                if (pstd.SummarizedSessions != null)
                {
                    // Sessions come back keyed by their converted start time, so the list below is
                    // in ascending start-time order.
                    if (versionSummarizedSessions(pstd.SummarizedSessions, out SortedList<DateTime, SummarizedSession> versionedSummarizedSessions))
                    {
                        pstdV1_l.SummarizedSessions = new List<SummarizedSession>();
                        foreach (SummarizedSession summarizedSession in versionedSummarizedSessions.Values)
                        {
                            pstdV1_l.SummarizedSessions.Add(summarizedSession);
                        }
                    }
                    else
                    {
                        status = EncoreSerializationStatus.Failure_Versioning;
                        return status;
                    }
                }

                // Reached only when both the day and session steps succeeded or were skipped.
                pstdV1 = pstdV1_l;

                // successfully finished versioning
                status = EncoreSerializationStatus.Success;
            }
            catch (Exception)
            {
                // Covers exceptions from either step, including ArgumentException from
                // SortedList.Add when two converted items share a key.
                status = EncoreSerializationStatus.Failure_Versioning;
            }

            return status;
        }

        #region Day Summarized Data versioning methods

        /// <summary>
        /// Converts each day in the source list and collects the results in a new SortedList keyed
        /// by the day value after its round trip through the ctime structure. It returns false for
        /// null input or when any non-null day fails.
        /// </summary>
        private static bool versionSummarizedDays(SortedList<DateTime, Zentevik.Obtedex.TherapyDataContainers.PSTD.SummarizedDay> pstdSummarizedDays, out SortedList<DateTime, SummarizedDay> versionedSummarizedDays)
        {
            bool result = false;
            versionedSummarizedDays = null;

            if (pstdSummarizedDays != null)
            {
                // An early return that reports success while leaving the out parameter null.
                if (pstdSummarizedDays.Values == null)
                {
                    return true;
                }
                else
                {
                    // A fresh SortedList re-sorts the days by their converted key rather than by
                    // the source keys.
                    SortedList<DateTime, SummarizedDay> versionedSummarizedDaysL = new SortedList<DateTime, SummarizedDay>();

                    foreach (Zentevik.Obtedex.TherapyDataContainers.PSTD.SummarizedDay pstdSummarizedDay in pstdSummarizedDays.Values)
                    {
                        // Null entries in the source list are skipped silently, so they do not
                        // cause a failure. This differs from sessions, where a null entry fails
                        // the conversion.
                        if (pstdSummarizedDay != null)
                        {
                            SummarizedDay versionedSummarizedDay;

                            if (versionTheSummarizedDay(pstdSummarizedDay, out versionedSummarizedDay))
                            {
                                // Converts the v1 ctime day back to a DateTime to use as the sort
                                // key, so the key reflects what will actually be serialized.
                                DateTime day = Conversions.CtimeStructureToDateTime(versionedSummarizedDay.Day);
                                // SortedList.Add throws on a duplicate key. If two days convert to
                                // the same ctime value, the exception is caught by ApplyVersioning
                                // and reported as Failure_Versioning.
                                versionedSummarizedDaysL.Add(day, versionedSummarizedDay);
                            }
                            else
                            {
                                // Stops at the first failed day and discards any days already
                                // converted.
                                return false;
                            }
                        }
                    }

                    versionedSummarizedDays = versionedSummarizedDaysL;
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Builds one v1 SummarizedDay field by field. It fails when the day is null or when any
        /// required part is null or cannot be converted: intersecting sessions, either POU list,
        /// day events, statistics, settings or histograms. The out value is set only at the end.
        /// </summary>
        private static bool versionTheSummarizedDay(Zentevik.Obtedex.TherapyDataContainers.PSTD.SummarizedDay pstdSummarizedDay, out SummarizedDay pstdv1SummarizedDay)
        {
            bool result = false;
            pstdv1SummarizedDay = null;

            if (pstdSummarizedDay != null)
            {
                // The constructor takes the day as a ctime structure, the sleep zone offset as
                // whole seconds (for example 5400.9 seconds becomes 5400), and the time zone
                // offset narrowed to float.
                SummarizedDay sd = new SummarizedDay(Conversions.DateTimeToCtimeStructure(pstdSummarizedDay.Day), (uint)pstdSummarizedDay.SleepZoneOffset.TotalSeconds, (float)pstdSummarizedDay.TimeZoneOffset);
                sd.BlowerTimeDuration = pstdSummarizedDay.BlowerTimeDuration;
                sd.ConnectTimeDuration = pstdSummarizedDay.ConnectTimeDuration;
                // The boolean Suspect flag becomes a byte code: DuplicateDayDetected when set,
                // None otherwise.
                sd.DuplicateType = (byte)(pstdSummarizedDay.Suspect ? DuplicateDayType.DuplicateDayDetected : DuplicateDayType.None);

                DaySessionInfo[] daySessionInfo;
                // A null intersecting-session list makes this call return false and so fails the
                // whole day. An empty list gives a zero-length array.
                if (versionIntersectingSessions(pstdSummarizedDay.IntersectingSessions, out daySessionInfo))
                {
                    sd.IntersectingSessions = daySessionInfo;
                }
                else
                {
                    return false;
                }

                // Both POU lists must be present, even if empty, because the output always holds
                // exactly two rows.
                if (pstdSummarizedDay.ConnectTimePOU == null || pstdSummarizedDay.BlowerTimePOU == null)
                {
                    return false;
                }
                else
                {
                    // Two rows with fixed meanings: row 0 holds the connect-time POU entries and
                    // row 1 holds the blower-time POU entries. Readers rely on these indexes.
                    AbsoluteTimeDuration[][] atdArray = new AbsoluteTimeDuration[2][];

                    // Sized from Count and filled in enumeration order with index j, so output
                    // positions follow the source list order.
                    atdArray[0] = new AbsoluteTimeDuration[pstdSummarizedDay.ConnectTimePOU.Count];
                    int j = 0;
                    foreach (Zentevik.Obtedex.TherapyDataContainers.PSTD.AbsoluteTimeDuration pstdConnectTimePOU in pstdSummarizedDay.ConnectTimePOU)
                    {
                        AbsoluteTimeDuration pstdv1ConnectTimePOU = new AbsoluteTimeDuration();
                        pstdv1ConnectTimePOU.AbsoluteDateTime = Conversions.DateTimeToCtimeStructure(pstdConnectTimePOU.AbsoluteDateTime);
                        // The duration is truncated to whole seconds as uint, for example 3599.6
                        // seconds becomes 3599.
                        pstdv1ConnectTimePOU.Duration = (uint)pstdConnectTimePOU.Duration.TotalSeconds;
                        atdArray[0][j++] = pstdv1ConnectTimePOU;
                    }

                    // j is reset so the blower row fills from index 0.
                    atdArray[1] = new AbsoluteTimeDuration[pstdSummarizedDay.BlowerTimePOU.Count];
                    j = 0;
                    foreach (Zentevik.Obtedex.TherapyDataContainers.PSTD.AbsoluteTimeDuration pstdBlowerTimePOU in pstdSummarizedDay.BlowerTimePOU)
                    {
                        AbsoluteTimeDuration pstdv1BlowerTimePOU = new AbsoluteTimeDuration();
                        pstdv1BlowerTimePOU.AbsoluteDateTime = Conversions.DateTimeToCtimeStructure(pstdBlowerTimePOU.AbsoluteDateTime);
                        pstdv1BlowerTimePOU.Duration = (uint)pstdBlowerTimePOU.Duration.TotalSeconds;
                        atdArray[1][j++] = pstdv1BlowerTimePOU;
                    }

                    sd.AbsoluteTimeDurationData = atdArray;
                }

                // Both enum values are narrowed to bytes, so the v1 format stores their numeric
                // codes.
                sd.LastOfDayDeviceDataSource = (byte)pstdSummarizedDay.LastOfDayDeviceDataSource;
                sd.LastOfDayTherapyMode = (byte)pstdSummarizedDay.LastOfDayTherapyMode;

                // Day events are required. A null dictionary fails the day, because
                // versionDayEvents does not accept null itself.
                if (pstdSummarizedDay.DayEvents == null)
                {
                    return false;
                }
                else
                {
                    RelativeTimeData[][] rtds;
                    byte[] eventPresenceMap;
                    // The presence map and the event data are parallel: map[i] is the event type
                    // whose records are in rtds[i].
                    if (versionDayEvents(pstdSummarizedDay.DayEvents, out rtds, out eventPresenceMap))
                    {
                        sd.DayEventPresenceMap = eventPresenceMap;
                        sd.DayEventData = rtds;
                    }
                    else
                    {
                        return false;
                    }
                }

                // Statistics and settings share the session helpers. Negative values are dropped
                // and the remaining ones become parallel code and value arrays.
                if (pstdSummarizedDay.DayStatistics == null)
                {
                    return false;
                }
                else
                {
                    float[] statsData;
                    byte[] statsMap;
                    // Day statistics use the same conversion as session statistics, with the same
                    // filtering of negative values.
                    if (versionSessionStatistics(pstdSummarizedDay.DayStatistics, out statsData, out statsMap))
                    {
                        sd.DayStatisticsData = statsData;
                        sd.DayStatisticsMap = statsMap;
                    }
                    else
                    {
                        return false;
                    }
                }

                // Settings are required for a day in the same way as statistics.
                if (pstdSummarizedDay.DaySettings == null)
                {
                    return false;
                }
                else
                {
                    float[] settingsData;
                    byte[] settingsMap;
                    if (versionSessionSettings(pstdSummarizedDay.DaySettings, out settingsData, out settingsMap))
                    {
                        sd.DaySettingsData = settingsData;
                        sd.DaySettingsMap = settingsMap;
                    }
                    else
                    {
                        return false;
                    }
                }

                // The day histogram is nested one level deeper than a session histogram: counter
                // type, then pressure, then a list of entries.
                if (pstdSummarizedDay.DayHistograms == null)
                {
                    return false;
                }
                else
                {
                    byte[] histMap;
                    HistogramCounterAtPressureData[][][] histData;
                    // Note the argument order: the map comes before the data here, which is the
                    // reverse of versionSessionHistogram.
                    if (versionDayHistograms(pstdSummarizedDay.DayHistograms, out histMap, out histData))
                    {
                        sd.EventsAtPressureHistogramMap = histMap;
                        sd.EventsAtPressureHistogramData = histData;
                    }
                    else
                    {
                        return false;
                    }
                }

                // Published only after every required part converted, so a failure at any earlier
                // step leaves the out value null.
                pstdv1SummarizedDay = sd;
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Flattens the event dictionary into parallel arrays, one row per event type in the
        /// dictionary's enumeration order. Event types with empty lists still get a map entry and a
        /// zero-length row. The caller must ensure events is not null, and this method always
        /// returns true.
        /// </summary>
        private static bool versionDayEvents(Dictionary<SessionEvents, List<Zentevik.Obtedex.TherapyDataContainers.PSTD.RelativeTimeData>> events, out RelativeTimeData[][] dayEventData, out byte[] eventPresenceMap)
        {
            bool success = true;
            dayEventData = null;
            eventPresenceMap = null;


            // Both arrays are sized by the key count, so every event type gets a slot even if its
            // list is empty.
            eventPresenceMap = new byte[events.Keys.Count];
            dayEventData = new RelativeTimeData[events.Keys.Count][];

            // go through and break it back down to the original form
            int i = 0;
            foreach (var kvp in events)
            {
                // assign to the event presence map the type
                eventPresenceMap[i] = (byte)kvp.Key;

                // populate the RelativeTimeData for the corresponding event type
                int k = kvp.Value.Count;

                // create the element of RelativeTimeData
                dayEventData[i] = new RelativeTimeData[k];

                // j indexes records within the current event type's row and restarts at 0 for each
                // type.
                int j = 0;
                foreach (var rtd in kvp.Value)
                {
                    // Relative time and duration are truncated to whole seconds. The logged
                    // location is converted by the shared SerializationConversions helper, and the
                    // value is passed through unchanged.
                    RelativeTimeData versionedRtd = new RelativeTimeData((uint)rtd.RelativeTime.TotalSeconds, (uint)rtd.Duration.TotalSeconds, rtd.Value, Types.SerializationConversions.ConvertEventLocationWithinSession(rtd.LocationLogged));
                    dayEventData[i][j] = versionedRtd;
                    j++;
                }
                i++;
            }
            return success;
        }

        /// <summary>
        /// Converts a day histogram in two passes. The first pass copies it while dropping entries
        /// whose CPAP, EPAP and IPAP counters are all zero, then drops pressure buckets and counter
        /// types left empty. The second pass flattens what remains into a byte map of counter types
        /// and a jagged array indexed [counter type][pressure bucket][entry]. It returns false only
        /// for null input.
        /// </summary>
        private static bool versionDayHistograms(Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, List<Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData>>> histogram, out byte[] histogramCounterTypeMap, out HistogramCounterAtPressureData[][][] histogramData)
        {
            bool result = false;
            histogramCounterTypeMap = null;
            histogramData = null;

            // remove any pressure data that does not contain any data (i.e. zeroes)
            if (histogram != null)
            {
                // The filtered copy is built separately so the source dictionary is never changed
                // while it is being enumerated.
                Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, List<Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData>>> filteredHistogram =
                    new Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, List<Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData>>>();

                // Buckets keep their int pressure keys in a SortedList, so the flattened rows come
                // out in ascending pressure order.
                foreach (var kvp in histogram)
                {
                    SortedList<int, List<Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData>> pressures = new SortedList<int, List<Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData>>();

                    foreach (var pressure in kvp.Value)
                    {
                        List<Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData> list = new List<Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData>();
                        // For example, an entry with Cpap 0, Epap 0, Ipap 0 is dropped, while Cpap
                        // 4, Epap 0, Ipap 0 is kept.
                        foreach (Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData item in pressure.Value)
                        {
                            // keep only items where at least one counter is not 0
                            if (item.CpapCounterAtPressure != 0 || item.EpapCounterAtPressure != 0 || item.IpapCounterAtPressure != 0)
                            {
                                Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData temp = new Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData(item.Pressure);
                                temp.CpapCounterAtPressure = item.CpapCounterAtPressure;
                                temp.EpapCounterAtPressure = item.EpapCounterAtPressure;
                                temp.IpapCounterAtPressure = item.IpapCounterAtPressure;
                                temp.DeviceDataSource = item.DeviceDataSource;
                                temp.TherapyMode = item.TherapyMode;

                                list.Add(temp);
                            }
                        }

                        // A bucket whose entries were all zero is left out entirely, rather than
                        // kept as an empty list.
                        if (list.Count > 0)
                        {
                            pressures.Add(pressure.Key, list);
                        }
                    }

                    // A counter type with no remaining buckets is left out of the map, so the map
                    // lists only counter types that have data.
                    if (pressures.Count > 0)
                    {
                        filteredHistogram.Add(kvp.Key, pressures);
                    }
                }

                // Sized after filtering, so map[i] always matches histogramData[i].
                histogramCounterTypeMap = new byte[filteredHistogram.Keys.Count];
                histogramData = new HistogramCounterAtPressureData[filteredHistogram.Keys.Count][][];

                int i = 0;
                foreach (KeyValuePair<HistogramCounterAtMeasuredValue, SortedList<int, List<Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData>>> kvp in filteredHistogram)
                {
                    histogramCounterTypeMap[i] = (byte)kvp.Key;

                    var values = kvp.Value;

                    // One row per remaining pressure bucket. Rows are filled in ascending
                    // pressure-key order.
                    histogramData[i] = new HistogramCounterAtPressureData[values.Keys.Count][];
                    int j = 0;
                    foreach (var histData in values.Values)
                    {
                        int n = 0;
                        // One slot per kept entry in this bucket, filled in list order by index n.
                        histogramData[i][j] = new HistogramCounterAtPressureData[histData.Count];
                        // take the data, put it back to normal
                        foreach (Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData histogramItem in histData)
                        {
                            HistogramCounterAtPressureData newItem = new HistogramCounterAtPressureData(histogramItem.Pressure);
                            newItem.CpapCounterAtPressure = histogramItem.CpapCounterAtPressure;
                            newItem.DeviceDataSourceType = (byte)histogramItem.DeviceDataSource;
                            newItem.EpapCounterAtPressure = histogramItem.EpapCounterAtPressure;
                            // A zero IPAP counter falls back to the CPAP counter. For example,
                            // Cpap 7, Ipap 0 is stored with Ipap 7, while Cpap 7, Ipap 3 keeps
                            // Ipap 3.
                            newItem.IpapCounterAtPressure = histogramItem.IpapCounterAtPressure != 0 ? histogramItem.IpapCounterAtPressure : histogramItem.CpapCounterAtPressure;
                            newItem.TherapyMode = (byte)histogramItem.TherapyMode;

                            histogramData[i][j][n] = newItem;
                            n++;
                        }
                        j++;
                    }
                    i++;
                }
                // Reached for any non-null histogram, including an empty one, which gives
                // zero-length arrays.
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Converts the sessions that overlap a day into an array in the source SortedList's key
        /// order. It returns false for a null list or when any entry fails, so an empty list
        /// succeeds with a zero-length array.
        /// </summary>
        private static bool versionIntersectingSessions(SortedList<DateTime, Zentevik.Obtedex.TherapyDataContainers.PSTD.DaySessionInfo> nonVersioned, out DaySessionInfo[] versioned)
        {
            bool result = false;
            versioned = null;

            if (nonVersioned != null)
            {
                // Sized from the key count, which matches the number of values in a SortedList.
                DaySessionInfo[] intersectingSessions = new DaySessionInfo[nonVersioned.Keys.Count];
                int i = 0;
                foreach (Zentevik.Obtedex.TherapyDataContainers.PSTD.DaySessionInfo daySession in nonVersioned.Values)
                {
                    DaySessionInfo session;
                    // A null entry makes versionDaySessionInfo return false, so unlike null days,
                    // a null session entry fails the whole day.
                    if (versionDaySessionInfo(daySession, out session))
                    {
                        intersectingSessions[i++] = session;
                    }
                    else
                    {
                        // Returning early leaves versioned as null, and earlier converted entries
                        // are discarded.
                        return false;
                    }
                }

                result = true;
                versioned = intersectingSessions;
            }

            return result;
        }

        #endregion

        #region Session Summarized Data versioning methods

        /// <summary>
        /// Converts each session and re-keys it by its converted start time in a new SortedList.
        /// Any session that fails, including a null entry, makes the whole method return false.
        /// </summary>
        private static bool versionSummarizedSessions(SortedList<DateTime, Zentevik.Obtedex.TherapyDataContainers.PSTD.SummarizedSession> pstdSummarizedSessions, out SortedList<DateTime, SummarizedSession> versionedSummarizedSessions)
        {
            bool result = false;
            versionedSummarizedSessions = null;

            if (pstdSummarizedSessions != null)
            {
                if (pstdSummarizedSessions.Values == null)
                {
                    return true;
                }
                else
                {
                    SortedList<DateTime, SummarizedSession> versionedSummarizedSessionsL = new SortedList<DateTime, SummarizedSession>();

                    // No null check here: a null session makes versionTheSummarizedSession return
                    // false, which fails the whole collection.
                    foreach (Zentevik.Obtedex.TherapyDataContainers.PSTD.SummarizedSession pstdSummarizedSession in pstdSummarizedSessions.Values)
                    {
                        SummarizedSession versionedSummarizedSession;

                        if (versionTheSummarizedSession(pstdSummarizedSession, out versionedSummarizedSession))
                        {
                            // The key is the start time after its round trip through the ctime
                            // structure. Two sessions that convert to the same start time make Add
                            // throw, which ApplyVersioning reports as Failure_Versioning.
                            versionedSummarizedSessionsL.Add(Conversions.CtimeStructureToDateTime(versionedSummarizedSession.Information.StartTime), versionedSummarizedSession);
                        }
                        else
                        {
                            return false;
                        }
                    }

                    versionedSummarizedSessions = versionedSummarizedSessionsL;

                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Builds one v1 SummarizedSession starting from its converted SessionInfo. It then
        /// requires statistics, settings, events, the pressure histogram and both periodic IPAP
        /// lists; any null part or failed step returns false with the out value still null.
        /// </summary>
        private static bool versionTheSummarizedSession(Zentevik.Obtedex.TherapyDataContainers.PSTD.SummarizedSession pstdSummarizedSession, out SummarizedSession pstdv1SummarizedSession)
        {
            bool result = false;
            pstdv1SummarizedSession = null;

            if (pstdSummarizedSession != null)
            {
                SessionInfo sessionInfo;

                // A null Information makes versionSessionInfo return false, so this method falls
                // through and returns false.
                if (versionSessionInfo(pstdSummarizedSession.Information, out sessionInfo))
                {
                    SummarizedSession sess = new SummarizedSession(sessionInfo);

                    float[] statsData;
                    byte[] statsMap;
                    // The statistics dictionary must be present, while an empty one gives
                    // zero-length arrays.
                    if (pstdSummarizedSession.SessionStatistics == null)
                    {
                        return false;
                    }
                    else
                    {
                        if (versionSessionStatistics(pstdSummarizedSession.SessionStatistics, out statsData, out statsMap))
                        {
                            sess.SessionStatisticsData = statsData;
                            sess.SessionStatisticsMap = statsMap;
                        }
                        else
                        {
                            return false;
                        }
                    }

                    float[] settingsData;
                    byte[] settingsMap;
                    if (pstdSummarizedSession.SessionSettings == null)
                    {
                        return false;
                    }
                    else
                    {
                        if (versionSessionSettings(pstdSummarizedSession.SessionSettings, out settingsData, out settingsMap))
                        {
                            sess.SessionSettingsData = settingsData;
                            sess.SessionSettingsMap = settingsMap;
                        }
                        else
                        {
                            return false;
                        }
                    }

                    if (pstdSummarizedSession.SessionEvents == null)
                    {
                        return false;
                    }
                    else
                    {
                        byte[] eventPresenceMap;
                        RelativeTimeData[][] eventData;
                        if (versionSessionEvents(pstdSummarizedSession.SessionEvents, out eventData, out eventPresenceMap))
                        {
                            sess.SessionEventTypeMap = eventPresenceMap;
                            sess.SessionEventData = eventData;
                        }
                        else
                        {
                            return false;
                        }
                    }

                    // Sessions use the flatter histogram shape, where each pressure key maps to a
                    // single entry instead of a list.
                    if (pstdSummarizedSession.EventsAtPressureHistogram == null)
                    {
                        return false;
                    }
                    else
                    {
                        byte[] histCounterTypeMap;
                        HistogramCounterAtPressureData[][] histData;
                        // The data comes before the map in this helper's parameters, which is the
                        // reverse of versionDayHistograms.
                        if (versionSessionHistogram(pstdSummarizedSession.EventsAtPressureHistogram, out histData, out histCounterTypeMap))
                        {
                            sess.EventsAtPressureHistogramData = histData;
                            sess.EventsAtPressureHistogramMap = histCounterTypeMap;
                        }
                        else
                        {
                            return false;
                        }
                    }

                    RelativeTimePeriodicData[][] rtpds;
                    // Both periodic lists are required because the output always has exactly two
                    // rows.
                    if (pstdSummarizedSession.MinIpapPressurePeriodic == null || pstdSummarizedSession.MaxIpapPressurePeriodic == null)
                    {
                        return false;
                    }
                    else
                    {
                        // Row 0 holds the minimum IPAP pressure series and row 1 holds the maximum
                        // IPAP pressure series.
                        rtpds = new RelativeTimePeriodicData[2][];
                        rtpds[0] = new RelativeTimePeriodicData[pstdSummarizedSession.MinIpapPressurePeriodic.Count];
                        int j = 0;
                        foreach (Zentevik.Obtedex.TherapyDataContainers.PSTD.RelativeTimePeriodicData pstdRelativeTimePeriodicData in pstdSummarizedSession.MinIpapPressurePeriodic)
                        {
                            // Copies the periodic samples into a fresh int array in enumeration
                            // order.
                            int[] vals = new int[pstdRelativeTimePeriodicData.PeriodicData.Count];
                            int i = 0;
                            foreach (int value in pstdRelativeTimePeriodicData.PeriodicData)
                            {
                                vals[i++] = value;
                            }
                            // The relative time is truncated to whole seconds, while the period is
                            // passed through as-is.
                            rtpds[0][j++] = new RelativeTimePeriodicData((uint)pstdRelativeTimePeriodicData.RelativeTime.TotalSeconds, pstdRelativeTimePeriodicData.Period, vals);
                        }

                        // j is reset so the maximum row fills from index 0. i is declared inside
                        // each loop, so it restarts for every entry.
                        rtpds[1] = new RelativeTimePeriodicData[pstdSummarizedSession.MaxIpapPressurePeriodic.Count];
                        j = 0;
                        foreach (Zentevik.Obtedex.TherapyDataContainers.PSTD.RelativeTimePeriodicData pstdRelativeTimePeriodicData in pstdSummarizedSession.MaxIpapPressurePeriodic)
                        {
                            int[] vals = new int[pstdRelativeTimePeriodicData.PeriodicData.Count];
                            int i = 0;
                            foreach (int value in pstdRelativeTimePeriodicData.PeriodicData)
                            {
                                vals[i++] = value;
                            }

                            rtpds[1][j++] = new RelativeTimePeriodicData((uint)pstdRelativeTimePeriodicData.RelativeTime.TotalSeconds, pstdRelativeTimePeriodicData.Period, vals);
                        }

                        sess.RelativeTimePeriodicData = rtpds;
                    }

                    pstdv1SummarizedSession = sess;
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Session version of the histogram conversion. It drops pressure entries whose three
        /// counters are all zero, drops counter types left empty, then flattens the rest into a
        /// byte map and a jagged array indexed [counter type][pressure entry] in ascending pressure
        /// order. The caller must ensure histogram is not null, and this method always returns
        /// true.
        /// </summary>
        private static bool versionSessionHistogram(Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData>> histogram, out HistogramCounterAtPressureData[][] histogramData, out byte[] histogramCounterMap)
        {
            bool success = true;
            histogramData = null;
            histogramCounterMap = null;

            // build histogram map by 
            // filter and go through all the HistogramCounterAtPressureData and remove those items where all the 
            // counters are zeroes

            Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData>> filteredHistogram =
                new Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData>>();

            // Filtering into a separate dictionary leaves the caller's histogram unchanged.
            foreach (var kvp in histogram)
            {
                // for each counter, go through the list of HistogramCounterAtPressureData and create a new
                // filtered list to pass to the next stage
                SortedList<int, Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData> histData = new SortedList<int, Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData>();

                // Each pressure key holds a single entry, so an entry is either copied whole or
                // skipped.
                foreach (var pressure in kvp.Value)
                {
                    // if at least one of the counters has a value that is not 0, we'll pass it to the next stage
                    if (pressure.Value.CpapCounterAtPressure != 0 || pressure.Value.EpapCounterAtPressure != 0 || pressure.Value.IpapCounterAtPressure != 0)
                    {
                        Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData hist = new Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData(pressure.Value.Pressure);
                        hist.CpapCounterAtPressure = pressure.Value.CpapCounterAtPressure;
                        hist.EpapCounterAtPressure = pressure.Value.EpapCounterAtPressure;
                        hist.IpapCounterAtPressure = pressure.Value.IpapCounterAtPressure;
                        hist.DeviceDataSource = pressure.Value.DeviceDataSource;
                        hist.TherapyMode = pressure.Value.TherapyMode;
                        histData.Add(pressure.Key, hist);
                    }
                }

                // Counter types whose entries were all zero are omitted, so the map may be shorter
                // than the source.
                if (histData.Count > 0)
                {
                    filteredHistogram.Add(kvp.Key, histData);
                }
            }

            // Sized after filtering so that map[i] describes histogramData[i].
            histogramCounterMap = new byte[filteredHistogram.Keys.Count];
            histogramData = new HistogramCounterAtPressureData[filteredHistogram.Keys.Count][];
            int i = 0;
            foreach (var item in filteredHistogram)
            {
                histogramCounterMap[i] = (byte)item.Key;
                var values = item.Value;
                // Rows are filled from the SortedList values, in ascending pressure-key order.
                histogramData[i] = new HistogramCounterAtPressureData[values.Values.Count];
                int j = 0;
                foreach (var histogramItem in values.Values)
                {
                    HistogramCounterAtPressureData hist = new HistogramCounterAtPressureData(histogramItem.Pressure);
                    hist.CpapCounterAtPressure = histogramItem.CpapCounterAtPressure;
                    hist.DeviceDataSourceType = (byte)histogramItem.DeviceDataSource;
                    hist.EpapCounterAtPressure = histogramItem.EpapCounterAtPressure;
                    // As with days, a zero IPAP counter is replaced by the CPAP counter. For
                    // example, Cpap 2, Epap 1, Ipap 0 is stored as Ipap 2.
                    hist.IpapCounterAtPressure = histogramItem.IpapCounterAtPressure != 0 ? histogramItem.IpapCounterAtPressure : histogramItem.CpapCounterAtPressure;
                    hist.TherapyMode = (byte)histogramItem.TherapyMode;

                    histogramData[i][j] = hist;
                    j++;
                }
                i++;
            }

            // success is never set to false, so callers only see failure through exceptions.
            return success;
        }

        /// <summary>
        /// Flattens session events in the same way as versionDayEvents: one byte map entry and one
        /// row per event type, with times truncated to whole seconds. The caller must pass a
        /// non-null dictionary, and the method always returns true.
        /// </summary>
        private static bool versionSessionEvents(Dictionary<SessionEvents, List<Zentevik.Obtedex.TherapyDataContainers.PSTD.RelativeTimeData>> events, out RelativeTimeData[][] sessionEventData, out byte[] eventPresenceMap)
        {
            bool success = true;
            sessionEventData = null;
            eventPresenceMap = null;


            // Every event type gets a slot, including those with an empty list, so the map always
            // has the same length as the dictionary.
            eventPresenceMap = new byte[events.Keys.Count];
            sessionEventData = new RelativeTimeData[events.Keys.Count][];

            // go through and break it back down to the original form
            int i = 0;
            foreach (var kvp in events)
            {
                // assign to the event presence map the type
                eventPresenceMap[i] = (byte)kvp.Key;

                // populate the RelativeTimeData for the corresponding event type
                int k = kvp.Value.Count;

                // create the element of RelativeTimeData
                sessionEventData[i] = new RelativeTimeData[k];

                int j = 0;
                foreach (var rtd in kvp.Value)
                {
                    RelativeTimeData versionedRtd = new RelativeTimeData((uint)rtd.RelativeTime.TotalSeconds, (uint)rtd.Duration.TotalSeconds, rtd.Value, Types.SerializationConversions.ConvertEventLocationWithinSession(rtd.LocationLogged));
                    sessionEventData[i][j] = versionedRtd;
                    j++;
                }
                i++;
            }
            return success;
        }

        /// <summary>
        /// Turns a statistics dictionary into parallel arrays, keeping only non-negative values. It
        /// returns false only for null input.
        /// </summary>
        private static bool versionSessionStatistics(Dictionary<Statistics, float> stats, out float[] statisticsData, out byte[] statisticsMap)
        {
            bool success = false;
            statisticsData = null;
            statisticsMap = null;

            // With a null dictionary both outputs stay null and the caller fails the conversion.
            if (stats != null)
            {
                // remove any stats that have a negative value
                int k = 0;
                // The first pass counts the values to keep, so the arrays can be sized exactly
                // before they are filled.
                foreach (var item in stats)
                {
                    if (item.Value >= 0)
                        k++;
                }

                // For example, {A: 3.5, B: -1, C: 0} gives k = 2, then map [A, C] and data [3.5,
                // 0]. A value of zero is kept and only values below zero are dropped.
                statisticsData = new float[k];
                statisticsMap = new byte[k];

                int i = 0;
                // The second pass fills both arrays in the dictionary's enumeration order. The
                // dictionary is not changed between the passes, so the order and the count match
                // the first pass.
                foreach (var item in stats)
                {
                    if (item.Value >= 0)
                    {
                        statisticsMap[i] = (byte)(item.Key);
                        statisticsData[i] = item.Value;
                        i++;
                    }
                }

                success = true;
            }

            return success;
        }

        /// <summary>
        /// Settings counterpart of versionSessionStatistics with the same rules: non-negative
        /// values are kept as parallel code and value arrays, and null input returns false.
        /// </summary>
        private static bool versionSessionSettings(Dictionary<Settings, float> settings, out float[] settingsData, out byte[] settingsMap)
        {
            bool success = false;
            settingsData = null;
            settingsMap = null;

            if (settings != null)
            {
                // remove any settings that have a negative value
                int k = 0;
                // Counting over Values uses the same >= 0 test as the fill loop below, so exactly
                // k slots get filled.
                foreach (var item in settings.Values)
                {
                    if (item >= 0)
                        k++;
                }

                settingsData = new float[k];
                settingsMap = new byte[k];

                int i = 0;
                // Setting keys are narrowed to byte codes, at the same index as their values.
                foreach (var item in settings)
                {
                    if (item.Value >= 0)
                    {
                        settingsMap[i] = (byte)(item.Key);
                        settingsData[i] = item.Value;
                        i++;
                    }
                }

                success = true;
            }

            return success;
        }

        #endregion

        #region Session Info versioning methods

        /// <summary>
        /// Copies session information into the v1 SessionInfo. Enum fields are narrowed to bytes,
        /// the start time becomes a ctime structure and the duration becomes whole seconds. It
        /// returns false only for null input.
        /// </summary>
        private static bool versionSessionInfo(Zentevik.Obtedex.TherapyDataContainers.PSTD.SessionInfo nonVersioned, out PSTDv1.SessionInfo versioned)
        {
            bool result = false;
            versioned = null;

            if (nonVersioned != null)
            {
                // The serial number and session ID are passed through unchanged, and the duration
                // is truncated, so 59.9 seconds becomes 59.
                SessionInfo versionedL = new SessionInfo((byte)nonVersioned.Transport, (byte)nonVersioned.TherapyMode, (byte)nonVersioned.DataSource, nonVersioned.DeviceSerialNumber, Conversions.DateTimeToCtimeStructure(nonVersioned.StartTime), (uint)nonVersioned.Duration.TotalSeconds, nonVersioned.SessionID);
                versionedL.HasDetailData = nonVersioned.HasDetailData;
                versionedL.HasWaveForm = nonVersioned.HasWaveForm;

                versioned = versionedL;
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Converts one day-overlapping session. It builds its SessionInfo the same way as
        /// versionSessionInfo, then wraps it with the in-day connect and session durations, the
        /// day-relative start and the total connect time. It returns false only when the entry
        /// itself is null.
        /// </summary>
        private static bool versionDaySessionInfo(Zentevik.Obtedex.TherapyDataContainers.PSTD.DaySessionInfo nonVersioned, out DaySessionInfo versioned)
        {
            bool result = false;
            versioned = null;

            if (nonVersioned != null)
            {
                // The nested SessionInfo is converted inline rather than through
                // versionSessionInfo, so changes to one conversion need to be mirrored in the
                // other.
                SessionInfo sessionInfo = new SessionInfo((byte)nonVersioned.SessionInfo.Transport, (byte)nonVersioned.SessionInfo.TherapyMode, (byte)nonVersioned.SessionInfo.DataSource, nonVersioned.SessionInfo.DeviceSerialNumber,
                    Conversions.DateTimeToCtimeStructure(nonVersioned.SessionInfo.StartTime), (uint)nonVersioned.SessionInfo.Duration.TotalSeconds, nonVersioned.SessionInfo.SessionID);
                sessionInfo.HasDetailData = nonVersioned.SessionInfo.HasDetailData;
                sessionInfo.HasWaveForm = nonVersioned.SessionInfo.HasWaveForm;
                {
                    // All three durations are truncated to whole seconds, and the day-relative
                    // start time is converted to a ctime structure like the other timestamps.
                    DaySessionInfo daySessionInfo = new DaySessionInfo((uint)nonVersioned.SessionConnectDurationInDay.TotalSeconds, (uint)nonVersioned.SessionDurationInDay.TotalSeconds, sessionInfo,
                        Conversions.DateTimeToCtimeStructure(nonVersioned.DayRelativeStartTime), (uint)nonVersioned.TotalConnect.TotalSeconds);

                    versioned = daySessionInfo;
                    result = true;
                }
            }
            return result;
        }

        #endregion
    }
}
