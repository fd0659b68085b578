/*
 * Carries the identity of one therapy session, which summarized sessions and the day parts that
 * point to them use. The constructor sets the identifying values once, and their setters are
 * private. Afterwards only the detail and waveform flags and the channel list can change.
 */
using System;
using System.Collections.Generic;
using Zentevik.Obtedex.TherapyDataContainers.Base;
using Zentevik.Obtedex.TherapyDataContainers.PTD;

namespace Zentevik.Obtedex.TherapyDataContainers.PSTD
{
    /// <summary>
    /// What identifies a therapy session: its device, mode, start and length.
    /// </summary>
    [Serializable]
    public class SessionInfo
    {
        public SessionInfo(TransportTypes transport, TherapyModes therapyMode, DeviceDataSource dataSource, string deviceSerialNumber, DateTime startTime, TimeSpan duration, uint sessionId, bool hasDetailData)
        {
            Transport = transport;
            TherapyMode = therapyMode;
            DataSource = dataSource;
            DeviceSerialNumber = deviceSerialNumber;
            StartTime = startTime;
            Duration = duration;
            SessionID = sessionId;
            HasDetailData = hasDetailData;
            // ChannelTypes starts as an empty list rather than null, so callers can add channel
            // types without creating the list.
            ChannelTypes = new List<PeriodicChannelTypes>();
        }

        public TransportTypes Transport { get; private set; }

        public TherapyModes TherapyMode { get; private set; }

        public DeviceDataSource DataSource { get; private set; }

        public string DeviceSerialNumber { get; private set; }

        /// <summary>
        /// StartTime is the key a session takes in PatientSummarizedTherapyData.SummarizedSessions.
        /// </summary>
        public DateTime StartTime { get; private set; }

        public TimeSpan Duration { get; private set; }

        public uint SessionID { get; private set; }

        public bool HasDetailData { get; set; }

        /// <summary>
        /// HasWaveForm is not a constructor argument and starts false.
        /// </summary>
        public bool HasWaveForm { get; set; }

        /// <summary>
        /// The waveform channels the session holds; empty when it has no waveform.
        /// </summary>
        public List<PeriodicChannelTypes> ChannelTypes { get; set; }
    }
}
