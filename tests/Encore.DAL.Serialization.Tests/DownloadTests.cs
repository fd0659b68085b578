/*
 * Round-trips a PatientTherapyDeviceData download through EncoreTypeSerializer and compares two
 * downloads by the text lines from Describe. NewDownload builds two sessions and one channel set.
 * The tests store the download, load it back, read the stored bytes as the PTDv1 graph to check
 * its XML trace, and change the record's kind, version or assembly names to see what loads and
 * what is refused. Event sorting and the survival of each summary kind are checked separately.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Xml;
using Xunit;
using Zentevik.Obtedex.TherapyDataContainers;
using Zentevik.Obtedex.TherapyDataContainers.Base;
using Zentevik.Obtedex.TherapyDataContainers.PTD;
using Zentevik.Obtedex.TherapyDataContainers.PTD.Events;
using Zentevik.Obtedex.TherapyDataContainers.PTD.Periodic;
using Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics;
using Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics.Histogram;
using Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics.SessionSummary;
using Zentevik.Obtedex.TherapyDataContainers.Serialization;

namespace Encore.DAL.Serialization.Tests
{
    using StateChange = Encore.PTD.DataContainers.StateChangeEventType;

    public class DownloadTests
    {
        private static readonly DateTime Night = new DateTime(2024, 5, 6, 22, 15, 0);

        [Fact]
        public void AStoredDownloadLoadsBackEqual()
        {
            PatientTherapyDeviceData download = NewDownload();

            // Serialize without a version argument writes a version 1 record of kind
            // PatientTherapyDeviceData.
            Assert.Equal(EncoreSerializationStatus.Success, EncoreTypeSerializer.Serialize(download, out ImEncoreVersioned stored));
            Assert.Equal(1, stored.Version);
            Assert.Equal(StoredTherapyDataTypes.PatientTherapyDeviceData, stored.VersionedType);
            Assert.Equal(EncoreSerializationStatus.Success, EncoreTypeSerializer.DeSerializePTD(stored, out PatientTherapyDeviceData loaded));

            List<string> expected = Describe(download);
            Assert.Equal(expected, Describe(loaded));
            // Fixes one expected line. The oximetry event has no Duration set, so it prints
            // 00:00:00, and the trailing space is the empty LocationLogged of an event that is not
            // a PressurePointEvent.
            Assert.Contains("event SleepLinkOximetryEvent SleepLinkOximetry SPO2Percent 00:10:00 00:00:00 93 ", expected);
            Assert.Equal(2, loaded.Sessions.Count());
            // Key 7 is the channel set key chosen in NewDownload, and both of its channels must
            // survive the round trip.
            Assert.Equal(2, loaded.ChannelSets[7].Count);
        }

        [Fact]
        public void AStoredSessionTracesAsXml()
        {
            // The status is not checked here, because the test reads the stored bytes directly as
            // the version 1 graph to inspect their layout.
            EncoreTypeSerializer.Serialize(NewDownload(), out ImEncoreVersioned stored);
            PTDv1.PatientTherapyDeviceDataV1 storedDownload;
            using (MemoryStream stream = new MemoryStream(stored.SerializedData))
            {
                // The cast shows what the record holds: a BinaryFormatter graph whose root is
                // PTDv1.PatientTherapyDeviceDataV1.
                storedDownload = (PTDv1.PatientTherapyDeviceDataV1)new BinaryFormatter().Deserialize(stream);
            }

            XmlDocument document = new XmlDocument();
            // The trace has one child per session, in order, so FirstChild is the full session and
            // LastChild is the empty one.
            XmlNode trace = storedDownload.Sessions.ToXml(document);

            Assert.Equal("2", trace.Attributes["Count"].Value);
            XmlNode session = trace.FirstChild;
            // Date is written with DateTime.ToString, so the expected text uses the same call
            // under the same culture rather than a fixed string.
            Assert.Equal(Night.ToString(), session.Attributes["Date"].Value);
            Assert.Equal("CPAP", session.Attributes["TherapyMode"].Value);
            // The count is eight, one for each AddEvent call on the first session in NewDownload.
            Assert.Equal("8", session.SelectSingleNode("EventLog/@Count").Value);
            Assert.Equal("SPO2Percent", session.SelectSingleNode("EventLog/SleepLinkOximetryEvent/@Type").Value);
            Assert.Equal("AtConnectionEnd", session.SelectSingleNode("EventLog/PressurePointEvent/@Location").Value);
            Assert.Equal("06:00:00", session.SelectSingleNode("PatientConnections/PatientConnection/@Duration").Value);
            Assert.Equal("QSeriesSpecificTherapyData", session.SelectSingleNode("DeviceSpecificTherapySession/@Type").Value);
            Assert.Equal("0", trace.LastChild.SelectSingleNode("EventLog/@Count").Value);
        }

        [Fact]
        public void StoredEventsAtOneInstantSortBlowerOnFirstAndBlowerOffLast()
        {
            // Four state changes share one instant and are listed with both BlowerOff events
            // first, so the sort has to move them.
            TimeSpan at = TimeSpan.FromMinutes(5);
            PTDv1.DeviceEvent on = new PTDv1.StateChangeEvent(StateChange.BlowerOn, at), secondOn = new PTDv1.StateChangeEvent(StateChange.BlowerOn, at);
            PTDv1.DeviceEvent off = new PTDv1.StateChangeEvent(StateChange.BlowerOff, at), secondOff = new PTDv1.StateChangeEvent(StateChange.BlowerOff, at);
            List<PTDv1.DeviceEvent> events = new List<PTDv1.DeviceEvent> { off, secondOff, on, secondOn };

            // List.Sort uses DeviceEvent.CompareTo, which must put BlowerOn before BlowerOff at
            // equal times.
            events.Sort();

            Assert.Equal(0, on.CompareTo(on));
            Assert.Equal(0, on.CompareTo(secondOn));
            Assert.Equal(0, off.CompareTo(secondOff));
            // List.Sort is not stable, so the check only asks that both BlowerOn events lead, not
            // in which order.
            Assert.Equal(new[] { true, true, false, false }, events.Select(e => e == on || e == secondOn));
        }

        [Fact]
        public void EverySummaryKindComesBackAsItselfEvenWithoutStatistics()
        {
            TherapyDeviceSummary[] kinds =
            {
                new SleepTrendSummary(TherapyModes.CPAP), new SleepTrendSummary2(TherapyModes.CPAP),
                new SmartAutoTrendSummary(TherapyModes.CPAP), new VentilatorTrendSummary(TherapyModes.CPAP),
                new VentilatorTrendSummary2(TherapyModes.CPAP), new VentilatorTrendSummary3(TherapyModes.CPAP),
                new ClassicTrendSummary(TherapyModes.CPAP), new SynchronyTrendSummary(TherapyModes.CPAP),
                new Q50SeriesSummary(TherapyModes.CPAP), new YodaSummary(TherapyModes.CPAP)
            };
            PatientTherapyDeviceData download = new PatientTherapyDeviceData(SourceCategories.XpapClassic, DeviceDataSource.SC_CDB9);
            download.Sessions = new TherapySessions(InteractionTypes.ComplianceDownload);
            for (int i = 0; i < kinds.Length; i++)
            {
                // Each session starts a day later and gets one summary through AddStatistics,
                // which keeps it as the session's TherapyDeviceSummary.
                TherapySession session = new TherapySession(Night.AddDays(i), DeviceDataSource.SC_CDB9);
                session.TherapyMode = TherapyModes.CPAP;
                session.AddStatistics(kinds[i]);
                download.Sessions.Add(session);
            }

            EncoreTypeSerializer.Serialize(download, out ImEncoreVersioned stored);
            Assert.Equal(EncoreSerializationStatus.Success, EncoreTypeSerializer.DeSerializePTD(stored, out PatientTherapyDeviceData loaded));

            TherapyDeviceSummary[] loadedKinds = loaded.Sessions.Select(s => s.TherapyDeviceSummary).ToArray();
            // Types are compared pair by pair in session order, so the loaded download must keep
            // the session order as well as each summary class.
            Assert.Equal(kinds.Select(k => k.GetType()), loadedKinds.Select(k => k.GetType()));
        }

        [Fact]
        public void ARecordOfAnotherKindOrVersionIsRefused()
        {
            // A null download is refused, and the out record stays null.
            Assert.Equal(EncoreSerializationStatus.Failure_BadInputData, EncoreTypeSerializer.Serialize((PatientTherapyDeviceData)null, out ImEncoreVersioned none));
            Assert.Null(none);

            EncoreTypeSerializer.Serialize(NewDownload(), out ImEncoreVersioned stored);
            // The same bytes are kept and only the header changes, so each failure comes from the
            // kind or version check.
            stored.VersionedType = StoredTherapyDataTypes.PeriodicChannels;
            Assert.Equal(EncoreSerializationStatus.Failure_Deserializing, EncoreTypeSerializer.DeSerializePTD(stored, out PatientTherapyDeviceData loaded));
            Assert.Null(loaded);

            stored.VersionedType = StoredTherapyDataTypes.PatientTherapyDeviceData;
            // Version 2 with the right kind gives Failure_Versioning rather than a deserializing
            // failure.
            stored.Version = 2;
            Assert.Equal(EncoreSerializationStatus.Failure_Versioning, EncoreTypeSerializer.DeSerializePTD(stored, out loaded));
            Assert.Null(loaded);
        }

        [Fact]
        public void ARecordWrittenByAnotherVersionOfTheLibraryLoads()
        {
            PatientTherapyDeviceData download = NewDownload();
            EncoreTypeSerializer.Serialize(download, out ImEncoreVersioned stored);
            // BinaryFormatter writes the assembly's full name, including its version, into the
            // stored type names, so that text must appear in the bytes.
            string assembly = typeof(ImEncoreVersioned).Assembly.GetName().Name + ", Version=";
            // Latin1 maps each byte to one char and back, so decoding, replacing text and encoding
            // again leaves every other byte as it was.
            string written = Encoding.Latin1.GetString(stored.SerializedData);
            string thisVersion = assembly + typeof(ImEncoreVersioned).Assembly.GetName().Version;
            Assert.Contains(thisVersion, written);

            // Points every stored type name at a different assembly version, 9.9.9.9. The load
            // must still succeed and give an equal download.
            stored.SerializedData = Encoding.Latin1.GetBytes(written.Replace(thisVersion, assembly + "9.9.9.9"));

            Assert.Equal(EncoreSerializationStatus.Success, EncoreTypeSerializer.DeSerializePTD(stored, out PatientTherapyDeviceData loaded));
            Assert.Equal(Describe(download), Describe(loaded));
        }

        /// <summary>
        /// Two sessions: the first with events of every kind the format stores, a summary with
        /// statistics, a histogram, a connection and Q50 data; the second with none of these. One
        /// channel set with a periodic and a compressed channel.
        /// </summary>
        private static PatientTherapyDeviceData NewDownload()
        {
            PatientTherapyDeviceData download = new PatientTherapyDeviceData(SourceCategories.XpapClassic, DeviceDataSource.SC_CDB9);
            download.DownloadInteractionID = 41;
            download.SerialNumber = "P12345678";
            download.ModelNumber = "Q50";
            download.IsDuplicateData = true;
            download.TransportSource = TransportTypes.SmartCard;
            download.InteractionType = InteractionTypes.ComplianceDownload;
            download.Sessions = new TherapySessions(InteractionTypes.ComplianceDownload);

            TherapySession first = new TherapySession(Night, DeviceDataSource.SC_CDB9);
            first.SessionID = 1001;
            first.Duration = TimeSpan.FromHours(7);
            first.LastEventRelativeTime = TimeSpan.FromHours(6);
            first.StartCondition = SessionStartConditions.AutoOn;
            first.StopCondition = SessionStopConditions.AutoOff;
            first.TherapyMode = TherapyModes.CPAP;
            first.HasPeriodicData = true;
            // Eight events, one of each kind the format stores, at 0 to 6 minutes and then at 10
            // minutes for the oximetry event.
            first.AddEvent(new StateChangeEvent(StateChangeEventType.BlowerOn, TimeSpan.Zero));
            first.AddEvent(new PressureChangeEvent(PressureChangeEventType.CPAP, TimeSpan.FromMinutes(1), 8.5f));
            first.AddEvent(new PressurePointEvent(PressurePointEventType.EPAP, TimeSpan.FromMinutes(2), 6f, EventLocationWithinSession.AtConnectionEnd));
            first.AddEvent(new SettingsChangeEvent(SettingsChangeEventType.Humidifier, TimeSpan.FromMinutes(3), 2f));
            first.AddEvent(new TherapyEvent(TherapyEventType.Apnea, TimeSpan.FromMinutes(4), 12f));
            // Value on the leak and Duration on the flow event are set after construction, so
            // these setters are covered as well as the constructor arguments.
            DurationBasedTherapyEvent leak = new DurationBasedTherapyEvent(DurationBasedTherapyEventType.LargeLeak, TimeSpan.FromMinutes(5), TimeSpan.FromSeconds(45));
            leak.Value = 3f;
            first.AddEvent(leak);
            FlowEvent flow = new FlowEvent(FlowEventType.TotalLeak, TimeSpan.FromMinutes(6), 24f);
            flow.Duration = TimeSpan.FromSeconds(30);
            first.AddEvent(flow);
            first.AddEvent(new SleepLinkOximetryEvent(SleepLinkOximetryEventTypes.SPO2Percent, TimeSpan.FromMinutes(10), 93f));

            // The three statistics have different StatisticType kinds, so each goes into its own
            // list in the summary.
            ClassicTrendSummary summary = new ClassicTrendSummary(TherapyModes.CPAP);
            summary.Add(new TimeAtStatistic(TimeAtTypes.TimeAtApnea, TimeSpan.FromMinutes(5)));
            summary.Add(new MinMaxAvgPctStatistic(MMAPTypes.maxAPAPpressure, 11.5f));
            summary.Add(new CounterStatistic(CounterTypes.ApneaCounter, 4));
            first.AddStatistics(summary);
            PressureHistogram histogram = new PressureHistogram(Night);
            // Describe prints this bin as "at 10 cpap: ApneaCount=2, HypopneaCount=5".
            HistogramCountersAtPressure atTen = new HistogramCountersAtPressure(10, PressureType.cpap);
            atTen.Add(new HistogramCounterStatistic(HistogramCounterTypes.ApneaCount, 2));
            atTen.Add(new HistogramCounterStatistic(HistogramCounterTypes.HypopneaCount, 5));
            histogram.Add(atTen);
            first.AddStatistics(histogram);
            // The connection starts one minute into the session and lasts six hours; the XML test
            // reads this duration as 06:00:00.
            first.PatientConnections.Add(new PatientConnection(Night.AddMinutes(1), TimeSpan.FromHours(6)));
            Q50SeriesTherapyData q50 = new Q50SeriesTherapyData();
            q50.DeviceDetectsRERAs = true;
            q50.FlowSensorErrorAtSessionStart = true;
            q50.NumberOfRampActivations = 3;
            q50.PressurePointLoggingMechanism = PressurePointLoggingMechanismType.StartAndEndOfPressureInterval;
            first.DeviceSpecificTherapySessionData = q50;
            download.Sessions.Add(first);

            // The second session sets only its ID and mode, so it checks that an empty event log
            // and a missing summary, histogram and device data load back.
            TherapySession second = new TherapySession(Night.AddDays(1), DeviceDataSource.SC_CDB9);
            second.SessionID = 1002;
            second.TherapyMode = TherapyModes.CPAP;
            download.Sessions.Add(second);

            PeriodicChannel periodic = new PeriodicChannel(new PeriodicChannelInfo(40, PeriodicChannelTypes.FLOW, -300, 300));
            periodic.Add(new PeriodicWavelet(Night, new List<float> { -250, 0, 299 }));
            periodic.Add(new PeriodicWavelet(Night.AddHours(1), new List<float> { 12 }));
            CompressedChannel compressed = new CompressedChannel(new CompressedChannelInfo(PeriodicChannelTypes.FLOW, 255, 0));
            compressed.Add(new CompressedWavelet(Night, TimeSpan.FromSeconds(90), 40));
            compressed.Add(new CompressedWavelet(Night.AddMinutes(5), TimeSpan.FromSeconds(3), 200));
            // Listing the compressed channel before the periodic one has no effect on the
            // comparison, because Describe sorts the lines of a set.
            download.ChannelSets = new Dictionary<uint, List<Channel>> { { 7, new List<Channel> { compressed, periodic } } };
            return download;
        }

        /// <summary>
        /// One line per part of the download, so that two downloads compare line by line. The
        /// channels of a set are sorted: the format groups them by kind and width.
        /// </summary>
        private static List<string> Describe(PatientTherapyDeviceData download)
        {
            List<string> lines = new List<string>();
            // Each line packs the fields the format keeps, so a lost or changed field shows up as
            // a differing line.
            lines.Add($"download {download.DownloadInteractionID} {download.SerialNumber} {download.ModelNumber} {download.IsDuplicateData} {download.TransportSource} {download.DataSource} {download.InteractionType}");
            foreach (TherapySession s in download.Sessions)
            {
                lines.Add($"session {s.SessionStartTime:O} {s.SessionID} {s.Duration} {s.LastEventRelativeTime} {s.StartCondition} {s.StopCondition} {s.TherapyMode} {s.HasPeriodicData}");
                foreach (DeviceEvent e in s.EventLog)
                {
                    // GetProperty returns null when an event class has no public Type property,
                    // and GetValue on that null throws. LocationLogged is empty for every event
                    // kind except PressurePointEvent.
                    lines.Add($"event {e.GetType().Name} {e.EventType} {e.GetType().GetProperty("Type").GetValue(e)} {e.EventRelativeTime} {e.Duration} {e.Value} {(e as PressurePointEvent)?.LocationLogged}");
                }
                foreach (PatientConnection c in s.PatientConnections)
                {
                    lines.Add($"connection {c.ConnectionStart:O} {c.ConnectionDuration}");
                }
                Q50SeriesTherapyData q = s.DeviceSpecificTherapySessionData as Q50SeriesTherapyData;
                // Sessions without Q50SeriesTherapyData print a fixed line, so a session that
                // gains or loses device data still shows a difference.
                lines.Add(q == null ? "no device data" : $"q50 {q.DeviceDetectsRERAs} {q.DeviceDifferentiatesObstructedAndClearAirwayApneas} {q.FlowSensorErrorAtSessionStart} {q.NumberOfRampActivations} {q.PressurePointLoggingMechanism}");
                if (s.TherapyDeviceSummary != null)
                {
                    lines.Add($"summary {s.TherapyDeviceSummary.GetType().Name} {s.TherapyDeviceSummary.SessionSummaryType()}");
                    // Statistics are listed by StatisticType in enum order and, within a type, in
                    // the order they were added, so the lines do not depend on the order of Add
                    // calls across types.
                    foreach (StatisticType type in Enum.GetValues(typeof(StatisticType)))
                    {
                        IEnumerator statistics = s.TherapyDeviceSummary.GetStatisticsEnumerator(type);
                        while (statistics.MoveNext())
                        {
                            lines.Add("statistic " + Describe((StatisticData)statistics.Current));
                        }
                    }
                }
                if (s.PressureHistogram != null)
                {
                    lines.Add($"histogram {s.PressureHistogram.HistogramStartTime:O}");
                    // Bins are listed in the histogram's own enumeration order, with their
                    // counters joined as CounterType=StatValue.
                    foreach (HistogramCountersAtPressure atPressure in s.PressureHistogram)
                    {
                        lines.Add($"at {atPressure.Pressure} {atPressure.HistogramPressureType}: " + string.Join(", ", atPressure.Select(c => c.CounterType + "=" + c.StatValue)));
                    }
                }
            }
            if (download.ChannelSets != null)
            {
                foreach (KeyValuePair<uint, List<Channel>> set in download.ChannelSets)
                {
                    lines.Add($"channel set {set.Key}");
                    // Channel lines are sorted ordinally within a set, since the loaded set may
                    // hold its channels in a different order from the one in which they were
                    // added.
                    lines.AddRange(set.Value.Select(ChannelTests.Describe).OrderBy(line => line, StringComparer.Ordinal));
                }
            }
            return lines;
        }

        /// <summary>
        /// Only the three statistic classes that NewDownload uses print their values; any other
        /// class prints just its name, so its values go unchecked.
        /// </summary>
        private static string Describe(StatisticData statistic)
        {
            switch (statistic)
            {
                case TimeAtStatistic timeAt:
                    return $"{timeAt.Type} {timeAt.TimeAtType} {timeAt.StatValue}";
                case MinMaxAvgPctStatistic mmap:
                    return $"{mmap.Type} {mmap.MMAPType} {mmap.StatValue}";
                case CounterStatistic counter:
                    return $"{counter.Type} {counter.CounterType} {counter.StatValue}";
                default:
                    return statistic.GetType().Name;
            }
        }
    }
}
