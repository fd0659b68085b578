/*
 * Runs four store-and-load round trips through EncoreTypeSerializer: a download holding one
 * session with one apnea event, a flow waveform channel, a summarized day and one day's health
 * statistics. Each container is built and passed to a Serialize overload. That overload returns a
 * status and fills the shared out record stored, which Report prints. The record is then read back
 * with the DeSerialize method of its kind, and the loaded fields are printed. Every Serialize call
 * overwrites stored, so each load has to run before the next store.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Encore.DAL.Serialization;
using Encore.DataContainers;
using Zentevik.Obtedex.TherapyDataContainers.Base;
using Zentevik.Obtedex.TherapyDataContainers.PSTD;
using Zentevik.Obtedex.TherapyDataContainers.PTD;
using Zentevik.Obtedex.TherapyDataContainers.PTD.Events;
using Zentevik.Obtedex.TherapyDataContainers.PTD.Periodic;
using Zentevik.Obtedex.TherapyDataContainers.Serialization;
using ContainerModes = Zentevik.Obtedex.TherapyDataContainers.TherapyModes;
using ContainerInteractions = Zentevik.Obtedex.TherapyDataContainers.InteractionTypes;

namespace StoreAndLoad
{
    /// <summary>
    /// A caller of the library: stores therapy data as versioned records and loads it back.
    /// </summary>
    internal static class Program
    {
        private static int Main()
        {
            // One timestamp drives every container: the session and the wavelet start at it, and
            // the summarized day and the health statistics use its Date, which is midnight of the
            // same day.
            DateTime night = new DateTime(2024, 5, 6, 22, 15, 0);

            // A download with one session and one apnea event.
            TherapySession session = new TherapySession(night, DeviceDataSource.SC_CDB9);
            session.SessionID = 1;
            session.Duration = TimeSpan.FromHours(7);
            session.TherapyMode = ContainerModes.CPAP;
            session.AddEvent(new TherapyEvent(TherapyEventType.Apnea, TimeSpan.FromMinutes(42), 1));
            PatientTherapyDeviceData download = new PatientTherapyDeviceData(SourceCategories.XpapClassic, DeviceDataSource.SC_CDB9);
            download.SerialNumber = "P12345";
            // Sessions gets a new collection, tagged as a compliance download, before the session
            // is added; the load below reads that session back with First().
            download.Sessions = new TherapySessions(ContainerInteractions.ComplianceDownload);
            download.Sessions.Add(session);

            ImEncoreVersioned stored;
            // Arguments are evaluated left to right, so Serialize fills stored through its out
            // parameter before Report reads it as the third argument.
            Report("download", EncoreTypeSerializer.Serialize(download, out stored), stored);
            PatientTherapyDeviceData loadedDownload;
            EncoreTypeSerializer.DeSerializePTD(stored, out loadedDownload);
            TherapySession loadedSession = loadedDownload.Sessions.First();
            Console.WriteLine("  loaded {0}: session {1} of {2}, {3} event(s)", loadedDownload.SerialNumber, loadedSession.SessionID, loadedSession.Duration, loadedSession.EventLog.Count);

            // One waveform channel sampled every 200 ms.
            PeriodicChannel flow = new PeriodicChannel(new PeriodicChannelInfo(200, PeriodicChannelTypes.FLOW, -100, 100));
            flow.Add(new PeriodicWavelet(night, new List<float> { -12, 0, 37, 99 }));
            Report("channel", EncoreTypeSerializer.Serialize(1, flow, out stored), stored);
            Channel loadedChannel;
            EncoreTypeSerializer.DeSerializeChannel(stored, out loadedChannel);
            // DeSerializeChannel gives the base Channel, so the cast to PeriodicChannel is needed
            // to reach WaveLets; with the one wavelet added above, a faithful round trip prints
            // -12 0 37 99.
            Console.WriteLine("  loaded samples: {0}", string.Join(" ", ((PeriodicChannel)loadedChannel).WaveLets.Values.First().PeriodicData));

            // A summarized day.
            SummarizedDay day = new SummarizedDay(night.Date, TimeSpan.FromHours(12), 1.0);
            // 25200 is 7 × 3600, the session's seven hours in seconds, the unit the printout below
            // gives it.
            day.BlowerTimeDuration = 25200;
            Report("summarized day", EncoreTypeSerializer.Serialize(day, out stored), stored);
            SummarizedDay loadedDay;
            EncoreTypeSerializer.DeSerializeDaySummarization(stored, out loadedDay);
            Console.WriteLine("  loaded {0:d}: blower time {1} s", loadedDay.Day, loadedDay.BlowerTimeDuration);

            // Health statistics of one date.
            HealthStats health = new HealthStats(night.Date);
            // HealthNotificationStatistics declares no names, so the statistic is given by casting
            // its code, here 0.
            health.Stats.Add((HealthNotificationStatistics)0, 7f);
            Report("health statistics", EncoreTypeSerializer.Serialize(health, out stored), stored);
            HealthStats loadedHealth;
            EncoreTypeSerializer.DeSerializeHealthStats(stored, out loadedHealth);
            // Keys[0] and Values[0] index the SortedList by position; with the single entry added
            // above they give code 0 and 7.
            Console.WriteLine("  loaded {0:d}: statistic {1} = {2}", loadedHealth.Date, loadedHealth.Stats.Keys[0], loadedHealth.Stats.Values[0]);

            // A therapy mode by its localized name.
            TypeConverter modeNames = TypeDescriptor.GetConverter(typeof(TherapyModes));
            // The first placeholder prints the enum's own name through ToString, the second the
            // text the type's converter produces for the same value.
            Console.WriteLine("Therapy mode {0} shows as \"{1}\"", TherapyModes.AutoCPAPwithCFlex, modeNames.ConvertToString(TherapyModes.AutoCPAPwithCFlex));
            return 0;
        }

        /// <summary>
        /// Reads Version, VersionedType and the length of SerializedData from the record, so stored
        /// must be non-null and hold a byte array; the status is printed as it came back.
        /// </summary>
        private static void Report(string what, EncoreSerializationStatus status, ImEncoreVersioned stored)
        {
            Console.WriteLine("Stored {0}: {1}, format {2}, kind {3}, {4} bytes", what, status, stored.Version, stored.VersionedType, stored.SerializedData.Length);
        }
    }
}
