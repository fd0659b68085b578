using System;
using System.Collections.Generic;

namespace Zentevik.Obtedex.TherapyDataContainers.PSTD
{
    /// <summary>
    /// The health notification statistics of one date. Stats starts empty.
    /// </summary>
    [Serializable]
    public class HealthStats
    {
        public HealthStats(DateTime date)
        {
            Date = date;
            Stats = new SortedList<HealthNotificationStatistics, float>();
        }

        public DateTime Date { get; private set; }

        public SortedList<HealthNotificationStatistics, float> Stats { get; set; }
    }
}
