using System;
using System.Collections;
using System.Collections.Generic;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics.SessionSummary
{
    /// <summary>
    /// Base of the session summaries: the statistics of a session, kept in one list per
    /// StatisticType. Each kind of summary names its SessionSummaryTypes code.
    /// </summary>
    public abstract class TherapyDeviceSummary : SessionStatisticData
    {
        private TherapyModes therapyMode;
        private Dictionary<StatisticType, List<StatisticData>> statistics;

        protected TherapyDeviceSummary(TherapyModes therapyMode)
        {
            this.therapyMode = therapyMode;
            statistics = new Dictionary<StatisticType, List<StatisticData>>();
            foreach (StatisticType statisticType in Enum.GetValues(typeof(StatisticType)))
            {
                statistics.Add(statisticType, new List<StatisticData>());
            }
        }

        public abstract SessionSummaryTypes SessionSummaryType();

        /// <summary>
        /// Enumerates the statistics of one kind in the order they were added.
        /// </summary>
        public IEnumerator GetStatisticsEnumerator(StatisticType statisticType)
        {
            return statistics[statisticType].GetEnumerator();
        }

        public void Add(StatisticData statistic)
        {
            statistics[statistic.Type].Add(statistic);
        }
    }
}
