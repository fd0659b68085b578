/*
 * Writes a HealthStats v1 object to a flat byte array and reads it back. The layout is a 4-byte
 * date, a 1-byte count n, n map bytes and then n 4-byte floats, so the output is 5 + 5n bytes
 * long; with n = 3 that is 4 + 1 + 3 + 12 = 20. BitConverter writes and reads numbers in the byte
 * order of the running machine on both sides. Both methods catch any exception and report
 * Failure_Serializing.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Encore.DAL.Serialization;
using Encore.Logger;

namespace Zentevik.Obtedex.TherapyDataContainers.Serialization.HealthStatsV1
{
    /// <summary>
    /// Implements custom serialization/de-serialization for HealthStats v1.
    /// </summary>
    internal static class HealthStatsSerializer
    {
        internal static EncoreSerializationStatus Serialize(HealthStats versionedHealthStats, out byte[] serializedBytes)
        {
            EncoreSerializationStatus status = EncoreSerializationStatus.Failure_Serializing;
            serializedBytes = null;

            // The count is written as one byte, so a map with more than 255 entries wraps (256
            // becomes 0), while every float is written whatever that count says. Deserialize reads
            // exactly as many floats as there are map bytes, so both arrays must have the same
            // length, at most 255, to read back. A null array throws here and yields
            // Failure_Serializing.
            try
            {
                // Create a byte list that will hold the serialized conversion of HealthStatsV1
                List<byte> versionedValues = new List<byte>();

                // Add the Date
                versionedValues.AddRange(BitConverter.GetBytes(versionedHealthStats.Date));

                // Add the number of items in the HealthStatsStats map
                versionedValues.Add((byte)versionedHealthStats.StatisticsMap.Length);

                // Add the HealthStatsStats map
                foreach (byte item in versionedHealthStats.StatisticsMap)
                {
                    versionedValues.Add(item);
                }

                // Add the HealthStatsStats data
                foreach (float item in versionedHealthStats.StatisticsData)
                {
                    versionedValues.AddRange(BitConverter.GetBytes(item));
                }

                serializedBytes = versionedValues.ToArray();
                status = EncoreSerializationStatus.Success;
            }
            catch (System.Exception e)
            {
                Log.LogError("HealthStatsSerializer:Serialize - SystemException Caught", e, MethodBase.GetCurrentMethod().DeclaringType);
                status = EncoreSerializationStatus.Failure_Serializing;
            }

            return status;
        }

        internal static EncoreSerializationStatus Deserialize(byte[] serializedBytes, out HealthStats versionedHealthStats)
        {
            EncoreSerializationStatus status = EncoreSerializationStatus.Failure_Serializing;

            // The out value is a new, non-null instance even when reading fails part way, so
            // callers must check the status rather than the object.
            versionedHealthStats = new HealthStats();

            try
            {
                versionedHealthStats = new HealthStats();

                // Byte array offset
                int offset = 0;     // always keep track of the serialized byte[] offset

                // Get the Date
                versionedHealthStats.Date = BitConverter.ToUInt32(serializedBytes, offset);
                offset += sizeof(uint);

                // Get the number of items in the HealthStatsStats map
                byte mapLength = serializedBytes[offset++];

                // Get the HealthStatsStats map
                byte[] statisticsMap = new byte[mapLength];
                int counter = 0;

                // i walks the serialized array from the current offset while counter fills the map
                // from zero.
                for (int i = offset; i < offset + mapLength; i++)
                {
                    statisticsMap[counter++] = serializedBytes[i];
                }

                offset += mapLength;
                versionedHealthStats.StatisticsMap = statisticsMap;

                // Get the HealthStats data
                float[] statisticsData = new float[mapLength];
                counter = 0;

                // A buffer too short for n floats makes BitConverter throw, which is caught as
                // Failure_Serializing. Any bytes after the last float are ignored.
                for (int i = 0; i < mapLength; i++)
                {
                    statisticsData[counter++] = BitConverter.ToSingle(serializedBytes, offset);
                    offset += sizeof(float);
                }

                versionedHealthStats.StatisticsData = statisticsData;

                status = EncoreSerializationStatus.Success;
            }
            catch (System.Exception e)
            {
                Log.LogError("HealthStatsSerializer:Deserialize - SystemException Caught", e, MethodBase.GetCurrentMethod().DeclaringType);
                status = EncoreSerializationStatus.Failure_Serializing;
            }

            return status;
        }
    }
}
