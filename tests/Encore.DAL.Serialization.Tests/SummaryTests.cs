/*
 * Exercises the summarized therapy data readers for whole patient data, single days and single
 * sessions. Each theory builds a sample from Summaries and stores it in one of two ways: through
 * the public Serialize as format 2, or by versioning it to the format-1 classes and writing those
 * with BinaryFormatter. It then loads the record through the matching DeSerialize call and
 * compares the Dump text of sample and result. The facts cover empty histogram bins, records of
 * the wrong kind, stored parts that cannot convert and null input, checking both the returned
 * status and that the output is null on failure.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using Xunit;
using Zentevik.Obtedex.TherapyDataContainers;
using Zentevik.Obtedex.TherapyDataContainers.Base;
using Zentevik.Obtedex.TherapyDataContainers.PSTD;
using Zentevik.Obtedex.TherapyDataContainers.PTD;
using Zentevik.Obtedex.TherapyDataContainers.Serialization;

namespace Encore.DAL.Serialization.Tests
{
    /// <summary>
    /// Summarized therapy data, days and sessions: stored as format 2 through the public Serialize,
    /// format 1 as earlier releases stored it, both read through the public DeSerialize calls.
    /// </summary>
    public class SummaryTests
    {
        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        public void SummarizedTherapyDataLoadsBackEqual(int format)
        {
            // Oximetry histograms are added only for format 2, so the format-1 sample carries
            // none.
            PatientSummarizedTherapyData stored = Summaries.Data(withOximetry: format > 1);
            // Arguments are evaluated left to right, so ApplyVersioning has filled v1 before v1 is
            // passed as the graph. Format1 asserts the versioning status, and Stored asserts
            // Success and version 2.
            ImEncoreVersioned record = format == 1
                ? Summaries.Format1(StoredTherapyDataTypes.PatientSummarizedTherapyData, PSTDv1.VersionPSTDasV1.ApplyVersioning(stored, out PSTDv1.PatientSummarizedTherapyDataV1 v1), v1)
                : Summaries.Stored(EncoreTypeSerializer.Serialize(stored, out ImEncoreVersioned r), r);

            Assert.Equal(EncoreSerializationStatus.Success, EncoreTypeSerializer.DeSerializePSTD(record, out PatientSummarizedTherapyData loaded));
            // Comparing Dump text instead of objects leaves out what the formats drop. It also
            // removes any dependence on dictionary order for event kinds, statistics, settings and
            // histogram kinds.
            Assert.Equal(Summaries.Dump(stored), Summaries.Dump(loaded));
        }

        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        public void SummarizedDayLoadsBackEqual(int format)
        {
            // The day is built from Night, and its one intersecting session starts at 22:00.
            SummarizedDay stored = Summaries.Day(Summaries.Night, withOximetry: format > 1);
            ImEncoreVersioned record = format == 1
                ? Summaries.Format1(StoredTherapyDataTypes.SummarizedDay, PSTDv1.VersionPSTDasV1.ApplyVersioning(stored, out PSTDv1.SummarizedDay v1), v1)
                : Summaries.Stored(EncoreTypeSerializer.Serialize(stored, out ImEncoreVersioned r), r);

            Assert.Equal(EncoreSerializationStatus.Success, EncoreTypeSerializer.DeSerializeDaySummarization(record, out SummarizedDay loaded));
            Assert.Equal(Summaries.Dump(stored), Summaries.Dump(loaded));
        }

        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        public void SummarizedSessionLoadsBackEqual(int format)
        {
            // The session starts at 22:00 on Night, the same start the sample day uses for its
            // intersecting session.
            SummarizedSession stored = Summaries.Session(Summaries.Night.AddHours(22), withOximetry: format > 1);
            ImEncoreVersioned record = format == 1
                ? Summaries.Format1(StoredTherapyDataTypes.SummarizedSession, PSTDv1.VersionPSTDasV1.ApplyVersioning(stored, out PSTDv1.SummarizedSession v1), v1)
                : Summaries.Stored(EncoreTypeSerializer.Serialize(stored, out ImEncoreVersioned r), r);

            Assert.Equal(EncoreSerializationStatus.Success, EncoreTypeSerializer.DeSerializeSessionSummarization(record, out SummarizedSession loaded));
            Assert.Equal(Summaries.Dump(stored), Summaries.Dump(loaded));
        }

        [Fact]
        public void AnEmptyHistogramBinKeepsTheBinBeforeIt()
        {
            // The format-1 record is built from the sample without oximetry, and the format-2
            // record from the sample with it.
            SummarizedDay stored = Summaries.Day(Summaries.Night, withOximetry: true), storedWithoutOximetry = Summaries.Day(Summaries.Night, false);
            PSTDv1.VersionPSTDasV1.ApplyVersioning(storedWithoutOximetry, out PSTDv1.SummarizedDay v1);
            PSTDv2.VersionPSTDasV2.ApplyVersioning(stored, out PSTDv2.SummarizedDay v2);
            // One empty inner array is appended after the existing bins of the first pressure
            // histogram kind.
            v1.EventsAtPressureHistogramData[0] = v1.EventsAtPressureHistogramData[0].Append(new PSTDv1.HistogramCounterAtPressureData[0]).ToArray();
            v2.EventsAtPressureHistogramData[0] = v2.EventsAtPressureHistogramData[0].Append(new PSTDv2.HistogramCounterAtPressureData[0]).ToArray();
            // The format-2 oximetry histogram gets the same extra empty entry.
            v2.EventAtOximetryLevelHistogramData[0] = v2.EventAtOximetryLevelHistogramData[0].Append(new PSTDv2.HistogramCountersAtOxygenSaturationData[0]).ToArray();

            Assert.Equal(EncoreSerializationStatus.Success, EncoreTypeSerializer.DeSerializeDaySummarization(Summaries.Record(1, StoredTherapyDataTypes.SummarizedDay, v1), out SummarizedDay loaded1));
            Assert.Equal(EncoreSerializationStatus.Success, EncoreTypeSerializer.DeSerializeDaySummarization(Summaries.Record(2, StoredTherapyDataTypes.SummarizedDay, v2), out SummarizedDay loaded2));
            // Each load must match its unmodified sample, so the empty entry neither adds a bin
            // nor drops or replaces the one before it.
            Assert.Equal(Summaries.Dump(storedWithoutOximetry), Summaries.Dump(loaded1));
            Assert.Equal(Summaries.Dump(stored), Summaries.Dump(loaded2));
        }

        [Fact]
        public void ARecordOfAnotherKindIsRefused()
        {
            // Both records are written in format 2 by the public Serialize.
            EncoreTypeSerializer.Serialize(Summaries.Day(Summaries.Night, true), out ImEncoreVersioned day);
            EncoreTypeSerializer.Serialize(Summaries.Session(Summaries.Night.AddHours(22), true), out ImEncoreVersioned session);

            // A reader given another kind of record must answer Failure_Deserializing and set its
            // output to null.
            Assert.Equal(EncoreSerializationStatus.Failure_Deserializing, EncoreTypeSerializer.DeSerializePSTD(day, out PatientSummarizedTherapyData pstd));
            Assert.Equal(EncoreSerializationStatus.Failure_Deserializing, EncoreTypeSerializer.DeSerializeSessionSummarization(day, out SummarizedSession s));
            Assert.Equal(EncoreSerializationStatus.Failure_Deserializing, EncoreTypeSerializer.DeSerializeDaySummarization(session, out SummarizedDay d));
            Assert.Null(pstd);
            Assert.Null(s);
            Assert.Null(d);
        }

        [Fact]
        public void AStoredPartThatDoesNotConvertIsAFailureNotAnEmptySuccess()
        {
            // format-2 data and session, format-1 day, each missing a part its reader requires
            PSTDv2.VersionPSTDasV2.ApplyVersioning(Summaries.Data(true), out PSTDv2.PatientSummarizedTherapyDataV2 data);
            // The versioned objects are altered directly, so the broken part reaches the reader
            // exactly as set here.
            data.SummarizedDays[0].IntersectingSessions = null;
            PSTDv2.VersionPSTDasV2.ApplyVersioning(Summaries.Session(Summaries.Night, true), out PSTDv2.SummarizedSession session);
            session.SessionStatisticsData = null;
            PSTDv1.VersionPSTDasV1.ApplyVersioning(Summaries.Day(Summaries.Night, false), out PSTDv1.SummarizedDay day);
            day.AbsoluteTimeDurationData = null;

            // Summaries.Record wraps the altered graphs without going through Serialize, with each
            // version matching the classes used to build that graph.
            Assert.Equal(EncoreSerializationStatus.Failure_Versioning, EncoreTypeSerializer.DeSerializePSTD(Summaries.Record(2, StoredTherapyDataTypes.PatientSummarizedTherapyData, data), out PatientSummarizedTherapyData p));
            Assert.Equal(EncoreSerializationStatus.Failure_Versioning, EncoreTypeSerializer.DeSerializeSessionSummarization(Summaries.Record(2, StoredTherapyDataTypes.SummarizedSession, session), out SummarizedSession s));
            Assert.Equal(EncoreSerializationStatus.Failure_Versioning, EncoreTypeSerializer.DeSerializeDaySummarization(Summaries.Record(1, StoredTherapyDataTypes.SummarizedDay, day), out SummarizedDay d));
            Assert.Null(p);
            Assert.Null(s);
            Assert.Null(d);
        }

        [Fact]
        public void NothingToStoreIsBadInputData()
        {
            // The casts select the overload; each null input must yield Failure_BadInputData.
            Assert.Equal(EncoreSerializationStatus.Failure_BadInputData, EncoreTypeSerializer.Serialize((PatientSummarizedTherapyData)null, out ImEncoreVersioned a));
            Assert.Equal(EncoreSerializationStatus.Failure_BadInputData, EncoreTypeSerializer.Serialize((SummarizedDay)null, out ImEncoreVersioned b));
            Assert.Equal(EncoreSerializationStatus.Failure_BadInputData, EncoreTypeSerializer.Serialize((SummarizedSession)null, out ImEncoreVersioned c));
            Assert.Equal(EncoreSerializationStatus.Failure_BadInputData, EncoreTypeSerializer.Serialize((HealthStats)null, out ImEncoreVersioned d));
            // No record is produced on that failure.
            Assert.True(a == null && b == null && c == null && d == null);
        }
    }

    /// <summary>
    /// Sample summaries and a text form to compare them by. The text form leaves out what the
    /// formats document they drop: negative statistics and settings (readers give -1 for every one
    /// not stored), and the second of the CPAP/IPAP counters, which share one stored field.
    /// Times are whole seconds, the time zone offset fits a float, and histogram bins are keyed by
    /// whole pressure or oximetry level, as the readers key them.
    /// </summary>
    internal static class Summaries
    {
        /// <summary>
        /// Midnight, so every time derived from it is a whole second, which the stored formats
        /// keep.
        /// </summary>
        internal static readonly DateTime Night = new DateTime(2024, 5, 6);

        /// <summary>
        /// Two consecutive days keyed by their date, and one session keyed by its 22:00 start.
        /// </summary>
        internal static PatientSummarizedTherapyData Data(bool withOximetry)
        {
            PatientSummarizedTherapyData pstd = new PatientSummarizedTherapyData();
            pstd.SummarizedDays.Add(Night, Day(Night, withOximetry));
            pstd.SummarizedDays.Add(Night.AddDays(1), Day(Night.AddDays(1), withOximetry));
            pstd.SummarizedSessions.Add(Night.AddHours(22), Session(Night.AddHours(22), withOximetry));
            return pstd;
        }

        internal static SummarizedDay Day(DateTime day, bool withOximetry)
        {
            // The day's session and its connect and blower periods start at 22:00 of the given
            // day.
            DateTime start = day.AddHours(22);
            SummarizedDay d = new SummarizedDay(day, TimeSpan.FromHours(2), 2.5);
            d.Suspect = true;
            d.ConnectTimeDuration = 415f;
            d.BlowerTimeDuration = 410f;
            d.LastOfDayDeviceDataSource = DeviceDataSource.SC_CDB9;
            d.LastOfDayTherapyMode = TherapyModes.AutoCPAP;
            d.IntersectingSessions.Add(start, new DaySessionInfo(TimeSpan.FromMinutes(100), TimeSpan.FromMinutes(120), Info(start), start, TimeSpan.FromMinutes(415)));
            d.ConnectTimePOU.Add(new AbsoluteTimeDuration { AbsoluteDateTime = start, Duration = TimeSpan.FromMinutes(100) });
            d.BlowerTimePOU.Add(new AbsoluteTimeDuration { AbsoluteDateTime = start.AddMinutes(1), Duration = TimeSpan.FromMinutes(98) });
            d.DayEvents[(SessionEvents)1] = new List<RelativeTimeData> { new RelativeTimeData(TimeSpan.FromSeconds(95), TimeSpan.FromSeconds(12), 1f, EventLocationWithinSession.InsideConnection) };
            d.DayStatistics[Statistics.Index_Apnea] = 2.5f;
            // A negative statistic, which the readers are not expected to keep; Dump filters it
            // out on both sides.
            d.DayStatistics[Statistics.Index_NRAH] = -1f;
            d.DaySettings[Settings.Cpap] = 9.5f;
            // Bins are keyed by whole pressure, so the 8.5 bin sits under key 8. The 12 bin counts
            // only IPAP and EPAP, so Dump shows its IPAP counter in the shared CPAP/IPAP slot.
            d.DayHistograms[(HistogramCounterAtMeasuredValue)0] = new SortedList<int, List<HistogramCounterAtPressureData>>
            {
                { 8, new List<HistogramCounterAtPressureData> { Bin(8.5f, 600f, 0f, 0f, TherapyModes.CPAP) } },
                { 12, new List<HistogramCounterAtPressureData> { Bin(12f, 0f, 300f, 120f, TherapyModes.BiLevel) } }
            };
            if (withOximetry)
            {
                // A single oximetry bin at level 92, added only when oximetry is asked for.
                d.EventsAtOximetryLevelHistogram[(HistogramCounterAtMeasuredValue)1] = new SortedList<int, List<HistogramCountersAtOxygenSaturationData>> { { 92, new List<HistogramCountersAtOxygenSaturationData> { Oxi(92, 4f) } } };
            }
            return d;
        }

        internal static SummarizedSession Session(DateTime start, bool withOximetry)
        {
            SummarizedSession s = new SummarizedSession(Info(start));
            s.SessionStatistics[Statistics.Index_Apnea] = 2.5f;
            // A zero statistic must survive, unlike the negative NRAH value below, which Dump
            // drops.
            s.SessionStatistics[Statistics.Index_Hypopnea] = 0f;
            s.SessionStatistics[Statistics.Index_NRAH] = -1f;
            s.SessionSettings[Settings.Cpap] = 9.5f;
            s.SessionEvents[(SessionEvents)0] = new List<RelativeTimeData> { new RelativeTimeData(TimeSpan.FromSeconds(95), TimeSpan.FromSeconds(12), 1f, EventLocationWithinSession.InsideConnection) };
            // An empty event list makes Dump print a line for this kind with nothing after it. The
            // kind must therefore load back as an empty list; leaving it out would change the
            // text.
            s.SessionEvents[(SessionEvents)2] = new List<RelativeTimeData>();
            // Session histograms hold one bin per key, while day histograms hold a list of bins
            // per key.
            s.EventsAtPressureHistogram[(HistogramCounterAtMeasuredValue)0] = new SortedList<int, HistogramCounterAtPressureData>
            {
                { 8, Bin(8.5f, 600f, 0f, 0f, TherapyModes.CPAP) },
                { 12, Bin(12f, 0f, 300f, 120f, TherapyModes.BiLevel) }
            };
            if (withOximetry)
            {
                s.EventsAtOximetryLevelHistogram[(HistogramCounterAtMeasuredValue)1] = new SortedList<int, HistogramCountersAtOxygenSaturationData> { { 92, Oxi(92, 4f) } };
            }
            // The minimum and maximum IPAP series each get two values; Dump compares their
            // relative time, period and values.
            s.MinIpapPressurePeriodic.Add(new RelativeTimePeriodicData(TimeSpan.FromSeconds(60), 30000u, new List<int> { 80, 85 }));
            s.MaxIpapPressurePeriodic.Add(new RelativeTimePeriodicData(TimeSpan.FromSeconds(60), 30000u, new List<int> { 120, 125 }));
            return s;
        }

        internal static SessionInfo Info(DateTime start)
        {
            // Used both for sessions and for the day's intersecting session, so both paths must
            // keep every field Dump prints, including the waveform flag and flow channel set
            // below.
            SessionInfo info = new SessionInfo(TransportTypes.SmartCard, TherapyModes.AutoCPAP, DeviceDataSource.SC_CDB9, "P1234567", start, TimeSpan.FromMinutes(415), 17u, true);
            info.HasWaveForm = true;
            info.ChannelTypes.Add(PeriodicChannelTypes.FLOW);
            return info;
        }

        /// <summary>
        /// Fills every field that Dump compares, all from the same data source.
        /// </summary>
        private static HistogramCounterAtPressureData Bin(float pressure, float cpap, float ipap, float epap, TherapyModes mode)
        {
            HistogramCounterAtPressureData bin = new HistogramCounterAtPressureData(pressure);
            bin.CpapCounterAtPressure = cpap;
            bin.IpapCounterAtPressure = ipap;
            bin.EpapCounterAtPressure = epap;
            bin.DeviceDataSource = DeviceDataSource.SC_CDB9;
            bin.TherapyMode = mode;
            return bin;
        }

        private static HistogramCountersAtOxygenSaturationData Oxi(int level, float counter)
        {
            HistogramCountersAtOxygenSaturationData bin = new HistogramCountersAtOxygenSaturationData(level);
            bin.CounterAtOximetryLevel = counter;
            bin.DeviceDataSource = DeviceDataSource.SC_CDB9;
            return bin;
        }

        /// <summary>
        /// A record as earlier releases stored format 1: the versioned object as a BinaryFormatter graph.
        /// </summary>
        internal static ImEncoreVersioned Format1(StoredTherapyDataTypes type, EncoreSerializationStatus versioning, object v1)
        {
            // Versioning to the format-1 classes must itself succeed; otherwise the record would
            // hold a graph that was never filled.
            Assert.Equal(EncoreSerializationStatus.Success, versioning);
            return Record(1, type, v1);
        }

        /// <summary>
        /// The version is passed in, so the same BinaryFormatter wrapping also serves format-2
        /// graphs in the facts that alter a versioned object before loading.
        /// </summary>
        internal static ImEncoreVersioned Record(int version, StoredTherapyDataTypes type, object graph)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                // BinaryFormatter writes the whole object graph, which requires every type in it
                // to be marked serializable.
                new BinaryFormatter().Serialize(stream, graph);
                return new ImEncoreVersioned { Version = version, VersionedType = type, SerializedData = stream.ToArray() };
            }
        }

        internal static ImEncoreVersioned Stored(EncoreSerializationStatus status, ImEncoreVersioned record)
        {
            Assert.Equal(EncoreSerializationStatus.Success, status);
            // Confirms the public Serialize writes format 2, which the theories count on to reach
            // the format-2 reader.
            Assert.Equal(2, record.Version);
            return record;
        }

        internal static string Dump(PatientSummarizedTherapyData pstd)
        {
            StringBuilder text = new StringBuilder();
            // Keys are printed apart from values, so a day or session filed under the wrong key
            // changes the text.
            foreach (var day in pstd.SummarizedDays)
            {
                text.AppendLine($"day key {day.Key:s}").Append(Dump(day.Value));
            }
            foreach (var session in pstd.SummarizedSessions)
            {
                text.AppendLine($"session key {session.Key:s}").Append(Dump(session.Value));
            }
            return text.ToString();
        }

        internal static string Dump(SummarizedDay d)
        {
            StringBuilder text = new StringBuilder();
            // The sortable format prints whole seconds only, matching what the formats store.
            text.AppendLine($"day {d.Day:s} sleep {d.SleepZoneOffset} tz {d.TimeZoneOffset} suspect {d.Suspect} connect {d.ConnectTimeDuration} blower {d.BlowerTimeDuration} last {d.LastOfDayDeviceDataSource} {d.LastOfDayTherapyMode}");
            foreach (var s in d.IntersectingSessions)
            {
                text.AppendLine($"in day {s.Key:s}: {s.Value.SessionConnectDurationInDay} {s.Value.SessionDurationInDay} {s.Value.DayRelativeStartTime:s} {s.Value.TotalConnect} {Dump(s.Value.SessionInfo)}");
            }
            text.AppendLine("connect " + string.Join(",", d.ConnectTimePOU.Select(p => $"{p.AbsoluteDateTime:s}+{p.Duration}")));
            text.AppendLine("blower " + string.Join(",", d.BlowerTimePOU.Select(p => $"{p.AbsoluteDateTime:s}+{p.Duration}")));
            Dump(text, d.DayEvents, d.DayStatistics, d.DaySettings);
            // Kinds are ordered by key, so the text does not depend on dictionary order; the bins
            // within a kind are sorted lists already.
            foreach (var kind in d.DayHistograms.OrderBy(k => k.Key))
            {
                foreach (var bin in kind.Value)
                {
                    text.AppendLine($"{kind.Key} {bin.Key}: " + string.Join(",", bin.Value.Select(Dump)));
                }
            }
            foreach (var kind in d.EventsAtOximetryLevelHistogram.OrderBy(k => k.Key))
            {
                foreach (var bin in kind.Value)
                {
                    text.AppendLine($"{kind.Key} {bin.Key}: " + string.Join(",", bin.Value.Select(Dump)));
                }
            }
            return text.ToString();
        }

        internal static string Dump(SummarizedSession s)
        {
            StringBuilder text = new StringBuilder();
            text.AppendLine(Dump(s.Information));
            Dump(text, s.SessionEvents, s.SessionStatistics, s.SessionSettings);
            foreach (var kind in s.EventsAtPressureHistogram.OrderBy(k => k.Key))
            {
                text.AppendLine($"{kind.Key}: " + string.Join(",", kind.Value.Select(b => $"{b.Key}={Dump(b.Value)}")));
            }
            foreach (var kind in s.EventsAtOximetryLevelHistogram.OrderBy(k => k.Key))
            {
                text.AppendLine($"{kind.Key}: " + string.Join(",", kind.Value.Select(b => $"{b.Key}={Dump(b.Value)}")));
            }
            text.AppendLine("min " + string.Join(",", s.MinIpapPressurePeriodic.Select(Dump)));
            text.AppendLine("max " + string.Join(",", s.MaxIpapPressurePeriodic.Select(Dump)));
            return text.ToString();
        }

        private static void Dump(StringBuilder text, Dictionary<SessionEvents, List<RelativeTimeData>> events, Dictionary<Statistics, float> statistics, Dictionary<Settings, float> settings)
        {
            foreach (var kind in events.OrderBy(k => k.Key))
            {
                text.AppendLine($"{kind.Key}: " + string.Join(",", kind.Value.Select(e => $"{e.RelativeTime}+{e.Duration}={e.Value}@{e.LocationLogged}")));
            }
            // Negative values are dropped because readers give -1 for every entry not stored, so a
            // stored negative cannot be told apart from a missing one.
            text.AppendLine("statistics " + string.Join(",", statistics.Where(v => v.Value >= 0).OrderBy(v => v.Key).Select(v => $"{v.Key}={v.Value}")));
            text.AppendLine("settings " + string.Join(",", settings.Where(v => v.Value >= 0).OrderBy(v => v.Key).Select(v => $"{v.Key}={v.Value}")));
        }

        private static string Dump(SessionInfo i)
        {
            return $"{i.Transport} {i.TherapyMode} {i.DataSource} {i.DeviceSerialNumber} {i.StartTime:s} {i.Duration} {i.SessionID} detail {i.HasDetailData} wave {i.HasWaveForm} {string.Join("+", i.ChannelTypes)}";
        }

        private static string Dump(HistogramCounterAtPressureData b)
        {
            // The CPAP and IPAP counters share one stored field, so only one is printed: IPAP when
            // it is nonzero, otherwise CPAP. The sample bins print 600 for the 8.5 bin and 300 for
            // the 12 bin.
            float counter = b.IpapCounterAtPressure != 0 ? b.IpapCounterAtPressure : b.CpapCounterAtPressure;
            return $"{b.Pressure} cpap/ipap {counter} epap {b.EpapCounterAtPressure} {b.DeviceDataSource} {b.TherapyMode}";
        }

        private static string Dump(HistogramCountersAtOxygenSaturationData b)
        {
            return $"{b.OximetryLevel} {b.CounterAtOximetryLevel} {b.DeviceDataSource}";
        }

        private static string Dump(RelativeTimePeriodicData p)
        {
            // Values are joined with spaces, so a change in the count or order of periodic values
            // changes the text.
            return $"{p.RelativeTime}/{p.Period}:{string.Join(" ", p.PeriodicData)}";
        }
    }
}
