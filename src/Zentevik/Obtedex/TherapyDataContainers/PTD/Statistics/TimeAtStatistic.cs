/*
 * Immutable statistic that pairs a TimeAtTypes condition with a TimeSpan; the constructor sets
 * both and the getters only read them. Type always reports TimeAt, so TherapyDeviceSummary.Add
 * files it in the TimeAt list.
 */
using System;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics
{
    /// <summary>
    /// The time a session spent at a condition.
    /// </summary>
    public class TimeAtStatistic : StatisticData
    {
        private TimeAtTypes timeAtType;
        private TimeSpan statValue;

        public TimeAtStatistic(TimeAtTypes timeAtType, TimeSpan statValue)
        {
            this.timeAtType = timeAtType;
            this.statValue = statValue;
        }

        public TimeAtTypes TimeAtType
        {
            get { return timeAtType; }
        }

        public TimeSpan StatValue
        {
            get { return statValue; }
        }

        public override StatisticType Type
        {
            get { return StatisticType.TimeAt; }
        }
    }
}
