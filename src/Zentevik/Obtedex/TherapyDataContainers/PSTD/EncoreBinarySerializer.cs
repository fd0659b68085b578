/*
 * Reads records of format 3 and later back into summary containers with BinaryFormatter. Each
 * public reader names only its container type and the record kind it expects. It hands both to the
 * generic DeSerialize, which checks the record, then its kind, then its bytes, in that order,
 * before deserializing. The out value is set to null first and stays null on every failure, so a
 * caller can test either the status or the result.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Encore.DAL.Serialization;

namespace Zentevik.Obtedex.TherapyDataContainers.PSTD
{
    /// <summary>
    /// Reads format 3 and later: the record's bytes are a BinaryFormatter graph of the container
    /// object itself. A record of another kind gives Failure_BadInputType, a record without bytes
    /// Failure_BadInputData, and bytes that are not such a graph Failure_Serializing.
    /// </summary>
    public static class EncoreBinarySerializer
    {
        public static EncoreBinarySerializationStatus DeSerializePSTD(ImEncoreBinarySerialized serialized, out PatientSummarizedTherapyData pstd)
        {
            return DeSerialize(serialized, EncoreBinarySerializedTypes.PatientSummarizedTherapyData, out pstd);
        }

        public static EncoreBinarySerializationStatus DeSerializeDaySummarization(ImEncoreBinarySerialized serialized, out SummarizedDay summarizedDay)
        {
            return DeSerialize(serialized, EncoreBinarySerializedTypes.SummarizedDay, out summarizedDay);
        }

        public static EncoreBinarySerializationStatus DeSerializeSessionSummarization(ImEncoreBinarySerialized serialized, out SummarizedSession summarizedSession)
        {
            return DeSerialize(serialized, EncoreBinarySerializedTypes.SummarizedSession, out summarizedSession);
        }

        public static EncoreBinarySerializationStatus DeSerializeHealthStats(ImEncoreBinarySerialized serialized, out HealthStats healthStats)
        {
            return DeSerialize(serialized, EncoreBinarySerializedTypes.HealthStats, out healthStats);
        }

        private static EncoreBinarySerializationStatus DeSerialize<T>(ImEncoreBinarySerialized serialized, EncoreBinarySerializedTypes type, out T result) where T : class
        {
            result = null;

            // Null is tested first because the kind check below reads a property of the record.
            if (serialized == null)
            {
                return EncoreBinarySerializationStatus.Failure_BadInputData;
            }

            // The kind is checked before the bytes, so a record of the wrong kind with no bytes
            // reports Failure_BadInputType, not Failure_BadInputData.
            if (serialized.VersionedType != type)
            {
                return EncoreBinarySerializationStatus.Failure_BadInputType;
            }

            if (serialized.SerializedData == null || serialized.SerializedData.Length == 0)
            {
                return EncoreBinarySerializationStatus.Failure_BadInputData;
            }

            try
            {
                using (MemoryStream memStream = new MemoryStream(serialized.SerializedData))
                {
                    BinaryFormatter formatter = new BinaryFormatter();
                    // The binder drops the Version parts from the stored type names, so a graph
                    // written under an earlier assembly version still binds to the types loaded
                    // now.
                    formatter.Binder = new AllowAllAssemblyVersionsDeserializationBinder();
                    // The as cast yields null when the graph's root is another type, which ends as
                    // Failure_Serializing rather than Failure_BadInputType.
                    result = formatter.Deserialize(memStream) as T;
                }
            }
            catch (Exception)
            {
                // Any exception from reading the graph is swallowed and shows only in the status
                // below; nothing is logged here.
                result = null;
            }

            return result != null ? EncoreBinarySerializationStatus.Success : EncoreBinarySerializationStatus.Failure_Serializing;
        }
    }
}
