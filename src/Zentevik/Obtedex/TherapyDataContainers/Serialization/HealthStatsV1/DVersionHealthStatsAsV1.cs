/*
 * Converts a stored HealthStats v1 object back into the unversioned PSTD.HealthStats, the reverse
 * of VersionHealthStatsAsV1. RemoveVersioning guards the input and turns every outcome into a
 * status. DversionHealthStats builds the result, converting the stored uint date back to a
 * DateTime. DversionHealthStatsList pairs each map byte with the float at the same index in a
 * sorted dictionary. Exceptions from the helpers are not caught there; they surface in
 * RemoveVersioning as Failure_Versioning, with dVersioned left null.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Encore.DAL.Serialization;
using Encore.DAL.Serialization.PSTDv1;
using Encore.Logger;
using Encore.Utilities;
using Zentevik.Obtedex.TherapyDataContainers.Base;

namespace Zentevik.Obtedex.TherapyDataContainers.Serialization.HealthStatsV1
{
    /// <summary>
    /// Implements the IVersionEncoreTypes interface to provide support for versioned HealthStats deserializaion (Versioned -> PSTD).
    /// </summary>
    internal class DVersionHealthStatsAsV1 : IVersionEncoreTypes
    {
        #region IVersionEncoreTypes methods and members

        public int Version { get { return 1; } }

        public StoredTherapyDataTypes Type { get { return StoredTherapyDataTypes.HealthStats; } }

        public static EncoreSerializationStatus RemoveVersioning(HealthStats healthStats, out PSTD.HealthStats dVersioned)
        {
            EncoreSerializationStatus status = EncoreSerializationStatus.Unknown;
            dVersioned = null;

            // A null input is reported as bad data rather than as a versioning failure, so callers
            // can tell the two cases apart.
            if (healthStats == null)
            {
                return EncoreSerializationStatus.Failure_BadInputData;
            }

            try
            {
                PSTD.HealthStats dVersionedHealthStats = null;

                if (DversionHealthStats(healthStats, out dVersionedHealthStats))
                {
                    dVersioned = dVersionedHealthStats;
                    status = EncoreSerializationStatus.Success;
                }
                else // failure in versioning!
                {
                    status = EncoreSerializationStatus.Failure_Versioning;
                }
            }
            catch (System.Exception e)
            {
                Log.LogError("VersionHealthStatsAsV1:RemoveVersioning - SystemException Caught", e, MethodBase.GetCurrentMethod().DeclaringType);
                status = EncoreSerializationStatus.Failure_Versioning;
            }

            return status;
        }

        #endregion IVersionEncoreTypes methods and members

        #region Method to DVersion HealthStats

        private static bool DversionHealthStats(HealthStats versionedHealthStats, out PSTD.HealthStats dVersionedHealthStats)
        {
            bool versioningResult = false;
            dVersionedHealthStats = null;

            if (versionedHealthStats != null)
            {
                // Both arrays are needed to rebuild the pairs, so a null in either one fails
                // before any PSTD object is created.
                if ((versionedHealthStats.StatisticsData == null) || (versionedHealthStats.StatisticsMap == null))
                {
                    return false;
                }

                // This method uses versionedHealthStats to create the unversioned PSTD.HealthStats
                PSTD.HealthStats dVersionHealthStats = new PSTD.HealthStats(Conversions.CtimeStructureToDateTime(versionedHealthStats.Date));

                // Create and populate the unversioned SortedList dictionary
                SortedList<PSTD.HealthNotificationStatistics, float> stats = null;

                if (!DversionHealthStatsList(versionedHealthStats.StatisticsData, versionedHealthStats.StatisticsMap, out stats))
                {
                    return false;
                }

                dVersionHealthStats.Stats = stats;
                dVersionedHealthStats = dVersionHealthStats;

                versioningResult = true;
            }

            return versioningResult;
        }

        private static bool DversionHealthStatsList(float[] statisticsData, byte[] statisticsMap, out SortedList<PSTD.HealthNotificationStatistics, float> stats)
        {
            bool versioningResult = false;

            // stats is a new list even when the method goes on to return false.
            stats = new SortedList<PSTD.HealthNotificationStatistics, float>();

            if ((statisticsData != null) && (statisticsMap != null))
            {
                // The loop is bounded by the data array, so extra map bytes are ignored. A map
                // shorter than the data throws IndexOutOfRangeException, which RemoveVersioning
                // turns into Failure_Versioning.
                for (int i = 0; i < statisticsData.Length; i++)
                {
                    // Each byte is cast straight to the enum, so a byte with no named member still
                    // becomes a key. A byte repeated in the map makes SortedList.Add throw
                    // ArgumentException, which ends in Failure_Versioning. For map {3, 1} and data
                    // {0.5, 2}, the result holds 1 → 2 and 3 → 0.5, sorted by key.
                    stats.Add((PSTD.HealthNotificationStatistics)statisticsMap[i], statisticsData[i]);
                }

                versioningResult = true;
            }

            return versioningResult;
        }
        #endregion Method to DVersion HealthStats
    }
}
