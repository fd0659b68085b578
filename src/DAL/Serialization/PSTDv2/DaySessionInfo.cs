/*
 * Serializable, read-only holder pairing a SessionInfo with per-day timing figures; the
 * constructor sets every field once, and the properties only return them.
 */
using Encore.TherapyData.DataContainer.Base;
using Zentevik.Obtedex.TherapyDataContainers;
using System;

namespace Encore.DAL.Serialization.PSTDv2
{
    [Serializable]
    public class DaySessionInfo
    {
        uint sessionConnectDurationInDay;
        uint totalConnect;
        uint sessionDurationInDay;
        uint dayRelativeStartTime;
        /// <summary>
        /// The constructor stores this as given without a null check, so a null session is returned
        /// unchanged by SessionInfo.
        /// </summary>
        SessionInfo sInfo;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="connectDuration"></param>
        /// <param name="dayDuration"></param>
        /// <param name="sessionInfo"></param>
        /// <param name="dayRelativeStart"></param>
        /// <param name="totalConnect"></param>
        public DaySessionInfo(uint connectDuration, uint dayDuration, SessionInfo sessionInfo, uint dayRelativeStart, uint totalConnect)
        {
            // The parameters come in a different order from the fields. Four of them are uint, so
            // callers that swap two of them still compile but store the wrong figures.
            this.sessionConnectDurationInDay = connectDuration;
            this.sessionDurationInDay = dayDuration;
            this.dayRelativeStartTime = dayRelativeStart;
            this.sInfo = sessionInfo;
            this.totalConnect = totalConnect;
        }

        public uint SessionConnectDurationInDay
        {
            get { return sessionConnectDurationInDay; }
        }

        public uint SessionDurationInDay
        {
            get { return sessionDurationInDay; }
        }

        public uint DayRelativeStartTime
        {
            get { return dayRelativeStartTime; }
        }

        public SessionInfo SessionInfo
        {
            get { return sInfo; }
        }

        public uint TotalConnect
        {
            get { return totalConnect; }
        }
    }
}
