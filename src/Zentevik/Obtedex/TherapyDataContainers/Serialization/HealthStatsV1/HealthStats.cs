/*
 * Holds the v1 stored form of health statistics: a uint date and two parallel arrays in which
 * StatisticsMap[i] is the statistic key for StatisticsData[i].
 */
using System;

namespace Zentevik.Obtedex.TherapyDataContainers.Serialization.HealthStatsV1
{
    /// <summary>
    /// HealthStats v1 Class.
    /// </summary>
    [Serializable]
    public sealed class HealthStats
    {
        #region Constructors

        public HealthStats()
        {
        }

        public HealthStats(uint date)
        {
            Date = date;
        }

        #endregion Constructors

        #region Properties

        public uint Date { get; set; }

        public float[] StatisticsData { get; set; }

        public byte[] StatisticsMap { get; set; }

        #endregion Properties
    }
}
