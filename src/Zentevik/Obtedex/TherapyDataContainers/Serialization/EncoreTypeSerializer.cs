/*
 * Converts therapy data containers to and from the stored ImEncoreVersioned form and reports each
 * outcome as an EncoreSerializationStatus. Every Serialize overload rejects a null input itself
 * and otherwise hands the work to EncoreVersionedSerializer. The PTD and channel readers always
 * delegate to EncoreVersionedSerializer. The summarized-data, day, session and health-stats
 * readers branch on the record's Version: from 3 upward they rewrap the type tag and data as an
 * ImEncoreBinarySerialized for PSTD.EncoreBinarySerializer and translate its status back; below 3
 * they use EncoreVersionedSerializer. The two private mapping helpers serve only those version-3
 * branches, and the class keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using Zentevik.Obtedex.TherapyDataContainers.Base;
using Zentevik.Obtedex.TherapyDataContainers.PSTD;
using Zentevik.Obtedex.TherapyDataContainers.PTD;
using PTDperiodicChannel = Zentevik.Obtedex.TherapyDataContainers.PTD.Periodic.Channel;
using Encore.DAL.Serialization;

namespace Zentevik.Obtedex.TherapyDataContainers.Serialization
{
    /// <summary>
    /// Has only static members and no fields, so the result of any call depends only on its
    /// arguments and what the two delegate serializers do.
    /// </summary>
    public static class EncoreTypeSerializer
    {
        #region Serialize

        /// <summary>
        /// A null container returns Failure_BadInputData without calling the versioned serializer;
        /// any other input gets its status and output straight from EncoreVersionedSerializer.
        /// </summary>
        public static EncoreSerializationStatus Serialize(PatientTherapyDeviceData ptd, out ImEncoreVersioned versionedType)
        {
            if (ptd == null)
            {
                // An out parameter must be assigned on every return path, so the early exit sets
                // it to null to show that nothing was produced.
                versionedType = null;
                return EncoreSerializationStatus.Failure_BadInputData;
            }

            // call the Versioned Serializer
            return EncoreVersionedSerializer.Serialize(ptd, out versionedType);

        }


        /// <summary>
        /// Only the channel is checked; sessionId is passed through as given, so zero or any other
        /// value reaches the versioned serializer unchanged.
        /// </summary>
        public static EncoreSerializationStatus Serialize(UInt32 sessionId, PTDperiodicChannel channel, out ImEncoreVersioned versionedType)
        {
            if (channel == null)
            {
                versionedType = null;
                return EncoreSerializationStatus.Failure_BadInputData;
            }

            //// call the Versioned Serializer
            return EncoreVersionedSerializer.Serialize(sessionId, channel, out versionedType);
        }

        /// <summary>
        /// Same null guard; the summarized therapy data is stored as format 2.
        /// </summary>
        public static EncoreSerializationStatus Serialize(PatientSummarizedTherapyData pstd, out ImEncoreVersioned versionedType)
        {
            // Only the reference is tested here; nothing inside the container is examined before
            // delegation.
            if (pstd == null)
            {
                versionedType = null;
                return EncoreSerializationStatus.Failure_BadInputData;
            }

            // call the Versioned Serializer
            return EncoreVersionedSerializer.Serialize(pstd, out versionedType);
        }

        /// <summary>
        /// Same null guard; the day is stored as format 2.
        /// </summary>
        public static EncoreSerializationStatus Serialize(SummarizedDay summarizedDay, out ImEncoreVersioned versionedType)
        {
            // A null day stops here with Failure_BadInputData and a null output.
            if (summarizedDay == null)
            {
                versionedType = null;
                return EncoreSerializationStatus.Failure_BadInputData;
            }

            // call the Versioned Serializer
            return EncoreVersionedSerializer.Serialize(summarizedDay, out versionedType);
        }

        /// <summary>
        /// Same null guard; the session is stored as format 2.
        /// </summary>
        public static EncoreSerializationStatus Serialize(SummarizedSession summarizedSession, out ImEncoreVersioned versionedType)
        {
            // A null session stops here with Failure_BadInputData and a null output.
            if (summarizedSession == null)
            {
                versionedType = null;
                return EncoreSerializationStatus.Failure_BadInputData;
            }

            // call the Versioned Serializer
            return EncoreVersionedSerializer.Serialize(summarizedSession, out versionedType);
        }

        /// <summary>
        /// Same null guard; the health statistics are stored as format 1.
        /// </summary>
        public static EncoreSerializationStatus Serialize(HealthStats healthStats, out ImEncoreVersioned versionedType)
        {
            // A null statistics object stops here with Failure_BadInputData and a null output.
            if (healthStats == null)
            {
                versionedType = null;
                return EncoreSerializationStatus.Failure_BadInputData;
            }

            // call the Versioned Serializer
            return EncoreVersionedSerializer.Serialize(healthStats, out versionedType);
        }

        #endregion

        #region Get

        /// <summary>
        /// De-serialize the stored therapy data.
        /// </summary>
        public static EncoreSerializationStatus DeSerializePTD(ImEncoreVersioned encoreVersioned, out PatientTherapyDeviceData ptd)
        {
            // call the Versioned Serializer
            return (EncoreVersionedSerializer.DeSerializePTD(encoreVersioned, out ptd));
        }

        /// <summary>
        /// No null or version check is made here, so a null record, or one at Version 3 or later,
        /// still goes to the versioned serializer.
        /// </summary>
        public static EncoreSerializationStatus DeSerializeChannels(ImEncoreVersioned encoreVersioned, out List<PTDperiodicChannel> channels)
        {
            // call the Versioned Serializer
            return (EncoreVersionedSerializer.DeSerializeChannels(encoreVersioned, out channels));
        }

        /// <summary>
        /// Like the list reader, this always goes through the versioned serializer, whatever
        /// Version the record has.
        /// </summary>
        public static EncoreSerializationStatus DeSerializeChannel(ImEncoreVersioned encoreVersioned, out PTDperiodicChannel channel)
        {
            // call the Versioned Serializer
            return (EncoreVersionedSerializer.DeSerializeChannel(encoreVersioned, out channel));
        }

        /// <summary>
        /// The route depends on the stored Version: a record at Version 3 or 4 takes the binary
        /// reader, while one at Version 2 takes the versioned serializer. A null record also takes
        /// the versioned serializer, which then decides the status.
        /// </summary>
        public static EncoreSerializationStatus DeSerializePSTD(ImEncoreVersioned encoreVersioned, out PatientSummarizedTherapyData pstd)
        {
            // The && short-circuits, so Version is never read when the record is null.
            if (encoreVersioned != null && encoreVersioned.Version >= 3)
            {
                // A fresh wrapper per call gives the binary reader its own input type, carrying
                // the record's mapped type tag and the same SerializedData.
                ImEncoreBinarySerialized encoreBinarySerialized = new ImEncoreBinarySerialized();
                // The stored tag must be translated because the binary reader uses its own enum; a
                // tag with no case becomes PatientTherapyDeviceData.
                encoreBinarySerialized.VersionedType = TherapyDataContainers.Serialization.EncoreTypeSerializer.MapStoredTherapyDataTypesToEncoreBinarySerializedTypes(encoreVersioned.VersionedType);
                encoreBinarySerialized.SerializedData = encoreVersioned.SerializedData;
                // The binary reader returns EncoreBinarySerializationStatus, so its result cannot
                // be returned as is.
                EncoreBinarySerializationStatus status = PSTD.EncoreBinarySerializer.DeSerializePSTD(encoreBinarySerialized, out pstd);
                // Translating keeps the public return type the same on both branches.
                return EncoreTypeSerializer.MapEncoreBinarySerializationStatusToEncoreSerializationStatus(status);
            }
            else
            {
                // call the Versioned Serializer
                return (EncoreVersionedSerializer.DeSerializePSTD(encoreVersioned, out pstd));
            }
        }

        /// <summary>
        /// Same version split as the summarized-data reader, ending in the binary reader's day
        /// method for Version 3 and later.
        /// </summary>
        public static EncoreSerializationStatus DeSerializeDaySummarization(ImEncoreVersioned encoreVersioned, out SummarizedDay summarizedDay)
        {
            if (encoreVersioned != null && encoreVersioned.Version >= 3)
            {
                ImEncoreBinarySerialized encoreBinarySerialized = new ImEncoreBinarySerialized();
                encoreBinarySerialized.VersionedType = TherapyDataContainers.Serialization.EncoreTypeSerializer.MapStoredTherapyDataTypesToEncoreBinarySerializedTypes(encoreVersioned.VersionedType);
                encoreBinarySerialized.SerializedData = encoreVersioned.SerializedData;
                // The output is filled by the binary reader, and its status is mapped on the next
                // line.
                EncoreBinarySerializationStatus status = PSTD.EncoreBinarySerializer.DeSerializeDaySummarization(encoreBinarySerialized, out summarizedDay);
                return EncoreTypeSerializer.MapEncoreBinarySerializationStatusToEncoreSerializationStatus(status);
            }
            else
            {
                // call the Versioned Serializer
                return (EncoreVersionedSerializer.DeSerializeDaySummarization(encoreVersioned, out summarizedDay));
            }
        }

        /// <summary>
        /// Same version split, ending in the binary reader's session method for Version 3 and
        /// later.
        /// </summary>
        public static EncoreSerializationStatus DeSerializeSessionSummarization(ImEncoreVersioned encoreVersioned, out SummarizedSession summarizedSession)
        {
            if (encoreVersioned != null && encoreVersioned.Version >= 3)
            {
                ImEncoreBinarySerialized encoreBinarySerialized = new ImEncoreBinarySerialized();
                encoreBinarySerialized.VersionedType = TherapyDataContainers.Serialization.EncoreTypeSerializer.MapStoredTherapyDataTypesToEncoreBinarySerializedTypes(encoreVersioned.VersionedType);
                encoreBinarySerialized.SerializedData = encoreVersioned.SerializedData;
                EncoreBinarySerializationStatus status = PSTD.EncoreBinarySerializer.DeSerializeSessionSummarization(encoreBinarySerialized, out summarizedSession);
                return EncoreTypeSerializer.MapEncoreBinarySerializationStatusToEncoreSerializationStatus(status);
            }
            else
            {
                // call the Versioned Serializer
                return (EncoreVersionedSerializer.DeSerializeSessionSummarization(encoreVersioned, out summarizedSession));
            }
        }

        /// <summary>
        /// Same version split, ending in the binary reader's health-stats method for Version 3 and
        /// later.
        /// </summary>
        public static EncoreSerializationStatus DeSerializeHealthStats(ImEncoreVersioned encoreVersioned, out HealthStats healthStats)
        {
            if (encoreVersioned != null && encoreVersioned.Version >= 3)
            {
                ImEncoreBinarySerialized encoreBinarySerialized = new ImEncoreBinarySerialized();
                encoreBinarySerialized.VersionedType = TherapyDataContainers.Serialization.EncoreTypeSerializer.MapStoredTherapyDataTypesToEncoreBinarySerializedTypes(encoreVersioned.VersionedType);
                encoreBinarySerialized.SerializedData = encoreVersioned.SerializedData;
                EncoreBinarySerializationStatus status = PSTD.EncoreBinarySerializer.DeSerializeHealthStats(encoreBinarySerialized, out healthStats);
                return EncoreTypeSerializer.MapEncoreBinarySerializationStatusToEncoreSerializationStatus(status);
            }
            else
            {
                // call the Versioned Serializer
                return (EncoreVersionedSerializer.DeSerializeHealthStats(encoreVersioned, out healthStats));
            }
        }

        #endregion

        #region Utility functions

        /// <summary>
        /// Translates the binary reader's status one case at a time. Every value except one keeps
        /// its name, and any value without a case comes back as Unknown.
        /// </summary>
        private static EncoreSerializationStatus MapEncoreBinarySerializationStatusToEncoreSerializationStatus(EncoreBinarySerializationStatus status)
        {
            switch (status)
            {
                case EncoreBinarySerializationStatus.Unknown:
                    return (EncoreSerializationStatus.Unknown);
                case EncoreBinarySerializationStatus.Success:
                    return (EncoreSerializationStatus.Success);
                // Both values fold into Failure_Serializing, so a caller cannot tell a too-old
                // serializer from any other serializing failure.
                case EncoreBinarySerializationStatus.Failure_SerializerVersionTooOld:
                case EncoreBinarySerializationStatus.Failure_Serializing:
                    return EncoreSerializationStatus.Failure_Serializing;
                case EncoreBinarySerializationStatus.Failure_BadInputType:
                    return EncoreSerializationStatus.Failure_BadInputType;
                case EncoreBinarySerializationStatus.Failure_BadInputData:
                    return EncoreSerializationStatus.Failure_BadInputData;
                // For example, an enum value cast from an integer that matches no case lands here
                // and is reported as Unknown, not as a failure.
                default:
                    return EncoreSerializationStatus.Unknown;
            }
        }

        /// <summary>
        /// Each kind the binary reader reads has its case here. Any other stored type maps to
        /// PatientTherapyDeviceData, so a kind added later needs its own case.
        /// </summary>
        private static EncoreBinarySerializedTypes MapStoredTherapyDataTypesToEncoreBinarySerializedTypes(StoredTherapyDataTypes type)
        {
            // Called only from the four version-3 branches above, each of which passes the tag of
            // the record it was given.
            switch (type)
            {
                case StoredTherapyDataTypes.PatientTherapyDeviceData:
                    return (EncoreBinarySerializedTypes.PatientTherapyDeviceData);
                case StoredTherapyDataTypes.PatientSummarizedTherapyData:
                    return (EncoreBinarySerializedTypes.PatientSummarizedTherapyData);
                // The stored tag is plural while the binary tag is singular; this is the only case
                // whose names differ.
                case StoredTherapyDataTypes.PeriodicChannels:
                    return (EncoreBinarySerializedTypes.Channel);
                case StoredTherapyDataTypes.SummarizedDay:
                    return (EncoreBinarySerializedTypes.SummarizedDay);
                case StoredTherapyDataTypes.SummarizedSession:
                    return (EncoreBinarySerializedTypes.SummarizedSession);
                case StoredTherapyDataTypes.HealthStats:
                    return (EncoreBinarySerializedTypes.HealthStats);
                default:
                    return (EncoreBinarySerializedTypes.PatientTherapyDeviceData);
            }
        }

        #endregion

    }
}
