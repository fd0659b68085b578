using System;

namespace Zentevik.Obtedex.TherapyDataContainers.PSTD
{
    /// <summary>
    /// The part of a session that falls within one day.
    /// </summary>
    [Serializable]
    public class DaySessionInfo
    {
        public DaySessionInfo(TimeSpan sessionConnectDurationInDay, TimeSpan sessionDurationInDay, SessionInfo sessionInfo, DateTime dayRelativeStartTime, TimeSpan totalConnect)
        {
            SessionConnectDurationInDay = sessionConnectDurationInDay;
            SessionDurationInDay = sessionDurationInDay;
            SessionInfo = sessionInfo;
            DayRelativeStartTime = dayRelativeStartTime;
            TotalConnect = totalConnect;
        }

        public TimeSpan SessionConnectDurationInDay { get; private set; }

        public TimeSpan SessionDurationInDay { get; private set; }

        public SessionInfo SessionInfo { get; private set; }

        /// <summary>
        /// When the session's part of the day starts; the key of the day's IntersectingSessions.
        /// </summary>
        public DateTime DayRelativeStartTime { get; private set; }

        public TimeSpan TotalConnect { get; private set; }
    }
}
