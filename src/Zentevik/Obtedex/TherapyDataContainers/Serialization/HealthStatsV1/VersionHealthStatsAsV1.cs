/*
 * Converts the unversioned PSTD.HealthStats into the HealthStats v1 form that
 * HealthStatsSerializer writes, the reverse of DVersionHealthStatsAsV1. ApplyVersioning guards the
 * input and maps each outcome to a status. versionHealthStats converts the date to the stored
 * uint, and versionHealthStatsList flattens the sorted dictionary into parallel map and data
 * arrays. A null input gives Failure_BadInputData, while a null Stats list or any exception gives
 * Failure_Versioning; versioned stays null on every failure.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Encore.DAL.Serialization;
using Encore.Logger;
using Encore.Utilities;
using Zentevik.Obtedex.TherapyDataContainers.Base;

namespace Zentevik.Obtedex.TherapyDataContainers.Serialization.HealthStatsV1
{
    /// <summary>
    /// Implements the IVersionEncoreTypes interface to provide support for versioned HealthStats serializaion (PSTD -> Versioned).
    /// </summary>
    internal class VersionHealthStatsAsV1 : IVersionEncoreTypes
    {
        #region IVersionEncoreTypes methods and members

        public int Version { get { return 1; } }

        public StoredTherapyDataTypes Type { get { return StoredTherapyDataTypes.HealthStats; } }

        public static EncoreSerializationStatus ApplyVersioning(PSTD.HealthStats healthStats, out HealthStats versioned)
        {
            EncoreSerializationStatus conversionStatus = EncoreSerializationStatus.Unknown;
            versioned = null;

            if (healthStats == null)
            {
                return EncoreSerializationStatus.Failure_BadInputData;
            }

            try
            {
                HealthStats versionedHealthStats;

                if (versionHealthStats(healthStats, out versionedHealthStats))
                {
                    versioned = versionedHealthStats;
                    conversionStatus = EncoreSerializationStatus.Success;
                }
                else // failure in versioning!
                {
                    conversionStatus = EncoreSerializationStatus.Failure_Versioning;
                }
            }
            catch (System.Exception e)
            {
                Log.LogError("VersionHealthStatsAsV1:ApplyVersioning - SystemException Caught", e, MethodBase.GetCurrentMethod().DeclaringType);
                conversionStatus = EncoreSerializationStatus.Failure_Versioning;
            }

            return conversionStatus;
        }

        #endregion IVersionEncoreTypes methods and members

        #region Convert To Versioned V1 (unversioned PSTD -> versioned Zentevik.Obtedex.TherapyDataContainers.Serialization.HealthStatsV1

        private static bool versionHealthStats(PSTD.HealthStats healthStats, out HealthStats healthStatsV1)
        {
            bool versioningResult = false;

            healthStatsV1 = null;

            if (healthStats != null)
            {
                HealthStats versionedHealthStats = new HealthStats(Conversions.DateTimeToCtimeStructure(healthStats.Date));

                float[] statisticsData = null;
                byte[] statisticsMap = null;

                // A null Stats list is the only case in which this helper returns false.
                if (!versionHealthStatsList(healthStats.Stats, out statisticsData, out statisticsMap))
                {
                    return false;
                }

                versionedHealthStats.StatisticsData = statisticsData;
                versionedHealthStats.StatisticsMap = statisticsMap;

                healthStatsV1 = versionedHealthStats;

                versioningResult = true;
            }

            return versioningResult;
        }

        private static bool versionHealthStatsList(SortedList<PSTD.HealthNotificationStatistics, float> stats, out float[] statisticsData, out byte[] statisticsMap)
        {
            bool versioningResult = false;

            statisticsData = null;
            statisticsMap = null;

            // An empty list still succeeds, giving two empty arrays, which serialize with a count
            // of zero.
            if (stats != null)
            {
                List<float> versionedStatisticsData = new List<float>();
                List<byte> versionedStatisticsMap = new List<byte>();

                // SortedList enumerates in ascending key order, so the map bytes come out
                // ascending. The two arrays stay the same length because entries are appended to
                // both together.
                foreach (KeyValuePair<PSTD.HealthNotificationStatistics, float> kvp in stats)
                {
                    // Negative values are dropped, and so is NaN because any comparison with it is
                    // false, so those statistics are absent after a round trip. For {1 → 2, 3 →
                    // -1}, the map becomes {1} and the data {2}.
                    if (kvp.Value >= 0f)
                    {
                        // In the default unchecked context the cast keeps only the low byte of the
                        // key, so only keys from 0 to 255 read back as themselves.
                        versionedStatisticsMap.Add((byte)kvp.Key);
                        versionedStatisticsData.Add(kvp.Value);
                    }
                }

                statisticsData = versionedStatisticsData.ToArray();
                statisticsMap = versionedStatisticsMap.ToArray();

                versioningResult = true;
            }

            return versioningResult;
        }
        #endregion Convert To Versioned V1
    }
}
