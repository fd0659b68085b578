/*
 * Converts therapy data objects to and from ImEncoreVersioned records, each holding a version
 * number, a stored-data kind and a byte array. Each Serialize overload first maps the live object
 * onto a versioned container through an ApplyVersioning call. It then turns that container into
 * bytes, using BinaryFormatter for device data, waves and summaries or HealthStatsSerializer for
 * health statistics, and tags the result. Each DeSerialize method checks the kind tag, picks a
 * branch by version number, rebuilds the versioned container and passes it to a RemoveVersioning
 * call to get the live object back. Results leave through out parameters, and exceptions raised
 * inside the try blocks come back as an EncoreSerializationStatus value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;

using Encore.Logger;

using Zentevik.Obtedex.TherapyDataContainers.Base;
using Zentevik.Obtedex.TherapyDataContainers.PSTD;
using Zentevik.Obtedex.TherapyDataContainers.PTD;
using Zentevik.Obtedex.TherapyDataContainers.PTD.Periodic;

namespace Encore.DAL.Serialization
{
    /// <summary>
    /// Holds no state: every call builds its own formatter and memory stream, so calls share
    /// nothing and can run in any order.
    /// </summary>
    internal static class EncoreVersionedSerializer
    {       
        /// <summary>
        /// Stores a PatientTherapyDeviceData as a version 1 record. On success versionedEncoreType
        /// carries the version, kind and bytes. If versioning fails or serialization throws, it
        /// stays null and the returned status says which step failed.
        /// </summary>
        internal static EncoreSerializationStatus Serialize(PatientTherapyDeviceData ptd, out ImEncoreVersioned versionedEncoreType)
        {
            EncoreSerializationStatus status = EncoreSerializationStatus.Unknown;
            versionedEncoreType = null;            

            try
            {
                // This instance is only read for its Version and Type after serialization; the
                // conversion itself goes through the static ApplyVersioning.
                PTDv1.VersionPTDasV1 dataVersion = new PTDv1.VersionPTDasV1();
                PTDv1.PatientTherapyDeviceDataV1 serializable;
                // A non-success status from the conversion is returned unchanged, and nothing is
                // serialized in that case.
                status = PTDv1.VersionPTDasV1.ApplyVersioning(ptd, out serializable);

                if (status == EncoreSerializationStatus.Success)
                {
                    byte[] serializedData;

                    // serialize the data off to a memory stream (don't forget the using declaration!)
                    using (MemoryStream memStream = new MemoryStream())
                    {
                        // create the serializer and serialize the object to the stream
                        BinaryFormatter serializer = new BinaryFormatter();
                        // Writes the whole object graph reachable from the container. A member
                        // that cannot be serialized throws SerializationException, which the first
                        // catch turns into Failure_Serializing.
                        serializer.Serialize(memStream, serializable);

                        // get the buffer        
                        serializedData = memStream.ToArray();
                    }               

                    // The wrapper is built only after the bytes exist, so an exception during
                    // serialization leaves the out parameter null.
                    versionedEncoreType = new ImEncoreVersioned();
                    versionedEncoreType.Version = dataVersion.Version;
                    versionedEncoreType.VersionedType = dataVersion.Type;
                    versionedEncoreType.SerializedData = serializedData;
                }
            }
            catch (System.Runtime.Serialization.SerializationException e)
            {                
                // Both catch blocks log and set the same status, so the caller sees
                // Failure_Serializing whatever the exception type.
                Log.LogError("EncoreVersionedSerializer:Serialize - SystemException Caught", e, MethodBase.GetCurrentMethod().DeclaringType);
                status = EncoreSerializationStatus.Failure_Serializing;
            }
            catch (System.Exception e)
            {
                Log.LogError("EncoreVersionedSerializer:Serialize - SystemException Caught", e, MethodBase.GetCurrentMethod().DeclaringType);
                status = EncoreSerializationStatus.Failure_Serializing;
            }
            
            return status;
        }
                
        /// <summary>
        /// Stores one channel of a session as a version 1 wave record. ApplyVersioning chooses the
        /// concrete PTDv1.Wave subtype, and that runtime subtype, not a parameter, decides the
        /// stored kind.
        /// </summary>
        internal static EncoreSerializationStatus Serialize(uint sessionId, Channel channel,  out ImEncoreVersioned versionedEncoreType)
        {            
            EncoreSerializationStatus status = EncoreSerializationStatus.Unknown;
            versionedEncoreType = null;

            try
            {
                PTDv1.VersionPTDasV1 dataVersion = new PTDv1.VersionPTDasV1();
                PTDv1.Wave        serializable = null;

                // serializable is declared null up front, and on a non-success status it is never
                // touched, so no type test runs on an empty result.
                status = PTDv1.VersionPTDasV1.ApplyVersioning(sessionId, channel, out serializable);

                if (status == EncoreSerializationStatus.Success)
                {
                    byte[] serializedData;

                    // serialize the data off to a memory stream (don't forget the using declaration!)
                    using (MemoryStream memStream = new MemoryStream())
                    {
                        // create the serializer and serialize the object to the stream
                        BinaryFormatter serializer = new BinaryFormatter();
                        serializer.Serialize(memStream, serializable);

                        // get the buffer        
                        serializedData = memStream.ToArray();
                    }

                    // The kind comes from the wave's runtime class. A PeriodicWaveMedium, for
                    // example, is tagged PeriodicMedium. These three kinds are exactly the ones
                    // DeSerializeChannel accepts.
                    versionedEncoreType = new ImEncoreVersioned();

                    // versions are constant among channel sizes
                    versionedEncoreType.Version = dataVersion.Version;

                    // but types differ among channel sizes.
                    if (serializable is PTDv1.PeriodicWaveSmall)
                    {
                        versionedEncoreType.VersionedType = StoredTherapyDataTypes.PeriodicSmall;
                    }
                    else if (serializable is PTDv1.PeriodicWaveMedium)
                    {
                        versionedEncoreType.VersionedType = StoredTherapyDataTypes.PeriodicMedium;
                    }
                    else if (serializable is PTDv1.PeriodicWaveLarge)
                    {
                        versionedEncoreType.VersionedType = StoredTherapyDataTypes.PeriodicLarge;
                    }
                    else
                    {
                        // Any other Wave subtype sets Failure_Serializing. The wrapper is still
                        // returned with its version and bytes, so callers must test the status
                        // rather than whether the out parameter is null.
                        status = EncoreSerializationStatus.Failure_Serializing;
                    }                                 

                    versionedEncoreType.SerializedData = serializedData;
                }
            }
            catch (System.Exception e)
            {
                // Every exception here, SerializationException included, is logged and reported as
                // Failure_Serializing.
                Log.LogError("EncoreVersionedSerializer:SerializeSmallChannel - SystemException Caught", e, MethodBase.GetCurrentMethod().DeclaringType);
                status = EncoreSerializationStatus.Failure_Serializing;
            }

            return status;
        }

        /// <summary>
        /// Stores a PatientSummarizedTherapyData as a version 2 record. It takes both the version
        /// and the kind from VersionPSTDasV2, then leaves the byte work to storeVersioned.
        /// </summary>
        internal static EncoreSerializationStatus Serialize(PatientSummarizedTherapyData pstd, out ImEncoreVersioned versionedEncoreType)
        {
            EncoreSerializationStatus status = EncoreSerializationStatus.Unknown;
            versionedEncoreType = null;

            try
            {
                PSTDv2.VersionPSTDasV2 dataVersion = new PSTDv2.VersionPSTDasV2();
                PSTDv2.PatientSummarizedTherapyDataV2 serializable;
                status = PSTDv2.VersionPSTDasV2.ApplyVersioning(pstd, out serializable);

                if (status == EncoreSerializationStatus.Success)
                {
                    // storeVersioned does not catch. If it throws, the catch below sets
                    // Failure_Serializing and versionedEncoreType keeps the null set above.
                    versionedEncoreType = storeVersioned(dataVersion.Version, dataVersion.Type, serializable);
                }
            }
            catch (System.Exception e)
            {
                Log.LogError("EncoreVersionedSerializer:Serialize - SystemException Caught", e, MethodBase.GetCurrentMethod().DeclaringType);
                status = EncoreSerializationStatus.Failure_Serializing;
            }

            return status;
        }

        // VersionPSTDasV2.Type names the whole PSTD, so a day and a session are tagged with the
        // kind their readers check.
        internal static EncoreSerializationStatus Serialize(SummarizedDay summarizedDay, out ImEncoreVersioned versionedEncoreType)
        {
            // Follows the same pattern as the PSTD overload, but with a fixed kind passed to
            // storeVersioned.
            EncoreSerializationStatus status = EncoreSerializationStatus.Unknown;
            versionedEncoreType = null;

            try
            {
                PSTDv2.VersionPSTDasV2 dataVersion = new PSTDv2.VersionPSTDasV2();
                PSTDv2.SummarizedDay serializable;
                status = PSTDv2.VersionPSTDasV2.ApplyVersioning(summarizedDay, out serializable);

                if (status == EncoreSerializationStatus.Success)
                {
                    // The version still comes from VersionPSTDasV2, so a day stored here is read
                    // back through the version 2 branch of DeSerializeDaySummarization.
                    versionedEncoreType = storeVersioned(dataVersion.Version, StoredTherapyDataTypes.SummarizedDay, serializable);
                }
            }
            catch (System.Exception e)
            {
                Log.LogError("EncoreVersionedSerializer:Serialize - SystemException Caught", e, MethodBase.GetCurrentMethod().DeclaringType);
                status = EncoreSerializationStatus.Failure_Serializing;
            }

            return status;
        }

        /// <summary>
        /// Stores one summarized session as a version 2 record tagged SummarizedSession.
        /// </summary>
        internal static EncoreSerializationStatus Serialize(SummarizedSession summarizedSession, out ImEncoreVersioned versionedEncoreType)
        {
            EncoreSerializationStatus status = EncoreSerializationStatus.Unknown;
            versionedEncoreType = null;

            try
            {
                PSTDv2.VersionPSTDasV2 dataVersion = new PSTDv2.VersionPSTDasV2();
                PSTDv2.SummarizedSession serializable;
                status = PSTDv2.VersionPSTDasV2.ApplyVersioning(summarizedSession, out serializable);

                if (status == EncoreSerializationStatus.Success)
                {
                    // This uses the version 2 number with the SummarizedSession kind, which
                    // matches the case 2 branch of DeSerializeSessionSummarization.
                    versionedEncoreType = storeVersioned(dataVersion.Version, StoredTherapyDataTypes.SummarizedSession, serializable);
                }
            }
            catch (System.Exception e)
            {
                Log.LogError("EncoreVersionedSerializer:Serialize - SystemException Caught", e, MethodBase.GetCurrentMethod().DeclaringType);
                status = EncoreSerializationStatus.Failure_Serializing;
            }

            return status;
        }

        /// <summary>
        /// Stores health statistics in two checked steps: versioning into the HealthStatsV1
        /// container, then byte encoding by HealthStatsSerializer. The version tag is attached only
        /// if both steps succeed.
        /// </summary>
        internal static EncoreSerializationStatus Serialize(HealthStats healthStats, out ImEncoreVersioned versionedEncoreType)
        {
            EncoreSerializationStatus status = EncoreSerializationStatus.Unknown;
            versionedEncoreType = null;

            try
            {
                Zentevik.Obtedex.TherapyDataContainers.Serialization.HealthStatsV1.VersionHealthStatsAsV1 dataVersion = new Zentevik.Obtedex.TherapyDataContainers.Serialization.HealthStatsV1.VersionHealthStatsAsV1();
                Zentevik.Obtedex.TherapyDataContainers.Serialization.HealthStatsV1.HealthStats serializable;
                status = Zentevik.Obtedex.TherapyDataContainers.Serialization.HealthStatsV1.VersionHealthStatsAsV1.ApplyVersioning(healthStats, out serializable);

                if (status == EncoreSerializationStatus.Success)
                {
                    // health statistics are stored in their own byte layout, not as a BinaryFormatter graph
                    byte[] serializedData;
                    // status is overwritten here, so a byte-encoding failure is what the caller
                    // sees even though versioning succeeded.
                    status = Zentevik.Obtedex.TherapyDataContainers.Serialization.HealthStatsV1.HealthStatsSerializer.Serialize(serializable, out serializedData);

                    if (status == EncoreSerializationStatus.Success)
                    {
                        // This is reached only when both statuses are Success. On any other path
                        // versionedEncoreType stays null.
                        versionedEncoreType = new ImEncoreVersioned();
                        versionedEncoreType.Version = dataVersion.Version;
                        versionedEncoreType.VersionedType = dataVersion.Type;
                        versionedEncoreType.SerializedData = serializedData;
                    }
                }
            }
            catch (System.Exception e)
            {
                Log.LogError("EncoreVersionedSerializer:Serialize - SystemException Caught", e, MethodBase.GetCurrentMethod().DeclaringType);
                status = EncoreSerializationStatus.Failure_Serializing;
            }

            return status;
        }

        /// <summary>
        /// Serializes a versioned object to a BinaryFormatter graph and tags it with its version and kind.
        /// </summary>
        private static ImEncoreVersioned storeVersioned(int version, StoredTherapyDataTypes type, object serializable)
        {
            // There is no try block here. Exceptions from Serialize reach the calling overload's
            // catch, which maps them to Failure_Serializing.
            byte[] serializedData;

            // serialize the data off to a memory stream
            using (MemoryStream memStream = new MemoryStream())
            {
                BinaryFormatter serializer = new BinaryFormatter();
                // serializable is typed object, so any container whose graph BinaryFormatter
                // accepts can be stored this way. The kind tag passed in is the only record of
                // what the bytes hold.
                serializer.Serialize(memStream, serializable);
                serializedData = memStream.ToArray();
            }

            ImEncoreVersioned versionedEncoreType = new ImEncoreVersioned();
            versionedEncoreType.Version = version;
            versionedEncoreType.VersionedType = type;
            versionedEncoreType.SerializedData = serializedData;
            return versionedEncoreType;
        }
               
        /// <summary>
        /// Rebuilds a PatientTherapyDeviceData from a record tagged PatientTherapyDeviceData. Only
        /// version 1 has a branch.
        /// </summary>
        internal static EncoreSerializationStatus DeSerializePTD(ImEncoreVersioned versionedEncoreType, out PatientTherapyDeviceData ptd)
        {
            EncoreSerializationStatus status;
            PatientTherapyDeviceData deserializedPTD = null;

            // The out parameter is cleared first, so every early return and every failure leaves
            // ptd null.
            ptd = null;

            // validate the incoming data type
            if (versionedEncoreType.VersionedType != StoredTherapyDataTypes.PatientTherapyDeviceData)
            {
                // A wrong kind is rejected before any bytes are read. This check runs outside the
                // try block, so versionedEncoreType must not be null.
                status = EncoreSerializationStatus.Failure_Deserializing;
                return status;
            }

            try
            {
                // The stored version picks the container class to decode. A version 2 PTD record,
                // for example, falls to default and returns Failure_Versioning without touching
                // its bytes.
                switch (versionedEncoreType.Version)
                {
                    case 1:
                        // deserialize the PTD
                        using (MemoryStream memStream = new MemoryStream(versionedEncoreType.SerializedData))
                        {
                            BinaryFormatter formatter = new BinaryFormatter();
                            // The binder is set before Deserialize so that it takes part in
                            // resolving the type names written in the stored bytes.
                            formatter.Binder = new AllowAllAssemblyVersionsDeserializationBinder();
                            // If the bytes hold a different class, this cast throws
                            // InvalidCastException. The general catch reports that as
                            // Failure_Serializing.
                            PTDv1.PatientTherapyDeviceDataV1 deserializedData = (PTDv1.PatientTherapyDeviceDataV1)formatter.Deserialize(memStream);
                            // RemoveVersioning turns the version 1 container back into the live
                            // type, and its status becomes the method's result.
                            status = PTDv1.DVersionPTDasV1.RemoveVersioning(deserializedData, out deserializedPTD);
                        }

                        if (status == EncoreSerializationStatus.Success)
                        {
                            // ptd is copied out only on success, so a failed RemoveVersioning
                            // leaves it null.
                            ptd = deserializedPTD;
                        }

                        break;

                    default:
                        // An unknown version returns here directly, before the shared return at
                        // the end of the method.
                        status = EncoreSerializationStatus.Failure_Versioning;
                        return status;
                }
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
                // Deserialization failures come back as Failure_Serializing, the same status the
                // Serialize overloads use.
                status = EncoreSerializationStatus.Failure_Serializing;
            }
            catch (System.Exception)
            {
                status = EncoreSerializationStatus.Failure_Serializing;
            }

            return status;
        }
        
        /// <summary>
        /// Rebuilds a list of channels from a record tagged PeriodicChannels. Only version 1 has a
        /// branch, decoding a PTDv1.Channels container.
        /// </summary>
        internal static EncoreSerializationStatus DeSerializeChannels(ImEncoreVersioned versionedEncoreType, out List<Channel> channels)
        {
            EncoreSerializationStatus status = EncoreSerializationStatus.Unknown;
            List<Channel> deserializedChannels;

            // channels stays null on every path except a successful RemoveVersioning.
            channels = null;

            // validate the incoming data type
            if (versionedEncoreType.VersionedType != StoredTherapyDataTypes.PeriodicChannels)
            {
                status = EncoreSerializationStatus.Failure_Deserializing;
                return status;
            }

            try
            {
                switch (versionedEncoreType.Version)
                {
                    case 1:
                        // deserialize the Channels
                        using (MemoryStream memStream = new MemoryStream(versionedEncoreType.SerializedData))
                        {
                            BinaryFormatter formatter = new BinaryFormatter();
                            formatter.Binder = new AllowAllAssemblyVersionsDeserializationBinder();
                            // The cast fixes the expected root class. Bytes from a single-wave
                            // record would fail here and end as Failure_Serializing.
                            PTDv1.Channels deserializedData = (PTDv1.Channels)formatter.Deserialize(memStream);
                            // One versioned Channels container expands into the whole
                            // List<Channel> through RemoveVersioning.
                            status = PTDv1.DVersionPTDasV1.RemoveVersioning(deserializedData, out deserializedChannels);
                        }
                        
                        if (status == EncoreSerializationStatus.Success)
                        {
                            channels = deserializedChannels;
                        }

                        break;

                    default:
                        status = EncoreSerializationStatus.Failure_Versioning;
                        return status;
                }
            }
            catch (System.Runtime.Serialization.SerializationException e)
            {
                // Unlike most of the other DeSerialize methods, this one logs before mapping the
                // exception to Failure_Serializing.
                Log.LogError("EncoreVersionedSerializer:DeSerializeChannels - SystemException Caught", e, MethodBase.GetCurrentMethod().DeclaringType);
                status = EncoreSerializationStatus.Failure_Serializing;
            }
            catch (System.Exception e)
            {
                Log.LogError("EncoreVersionedSerializer:DeSerializeChannels - SystemException Caught", e, MethodBase.GetCurrentMethod().DeclaringType);
                status = EncoreSerializationStatus.Failure_Serializing;
            }

            return status;
        }
        
        /// <summary>
        /// Rebuilds one channel from a record tagged with any of the three wave sizes that
        /// Serialize(sessionId, channel) writes.
        /// </summary>
        internal static EncoreSerializationStatus DeSerializeChannel(ImEncoreVersioned versionedEncoreType, out Channel channel)
        {
            EncoreSerializationStatus status;
            Channel deserializedChannel;

            channel = null;

            // validate the incoming data type
            if (versionedEncoreType.VersionedType != StoredTherapyDataTypes.PeriodicSmall  &&
                versionedEncoreType.VersionedType != StoredTherapyDataTypes.PeriodicMedium &&
                versionedEncoreType.VersionedType != StoredTherapyDataTypes.PeriodicLarge)
            {
                // The tag only decides whether decoding is attempted. The size used afterwards
                // comes from the object's own class in the bytes.
                status = EncoreSerializationStatus.Failure_Deserializing;                
                return status;
            }

            try
            {
                switch (versionedEncoreType.Version)
                {
                    case 1:
                        // deserialize the Waves
                        using (MemoryStream memStream = new MemoryStream(versionedEncoreType.SerializedData))
                        {
                            BinaryFormatter formatter = new BinaryFormatter();
                            formatter.Binder = new AllowAllAssemblyVersionsDeserializationBinder();
                            // Casting to the base Wave class accepts the small, medium and large
                            // subtypes alike, so one branch serves all three tags.
                            PTDv1.Wave deserializedData = (PTDv1.Wave)formatter.Deserialize(memStream);
                            // The session id stored with the wave is not returned here. Only the
                            // Channel comes back through the out parameter.
                            status = PTDv1.DVersionPTDasV1.RemoveVersioning(deserializedData, out deserializedChannel);
                        }
                        
                        if (status == EncoreSerializationStatus.Success)
                        {
                            channel = deserializedChannel;
                        }

                        break;

                    default:
                        status = EncoreSerializationStatus.Failure_Versioning;                        
                        return status;
                }
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
                status = EncoreSerializationStatus.Failure_Serializing;
            }
            catch (System.Exception)
            {
                status = EncoreSerializationStatus.Failure_Serializing;
            }

            return status;
        }

        /// <summary>
        /// Rebuilds a PatientSummarizedTherapyData from version 1 or version 2 records.
        /// Serialize(pstd) writes version 2, and the case 1 branch reads records written with the
        /// version 1 container.
        /// </summary>
        internal static EncoreSerializationStatus DeSerializePSTD(ImEncoreVersioned versionedEncoreType, out PatientSummarizedTherapyData pstd)
        {
            EncoreSerializationStatus status;
            PatientSummarizedTherapyData deserializedPSTD = null;

            // pstd is cleared before the kind check, so a rejected or failed record always yields
            // null.
            pstd = null;

            // validate the incoming data type
            if (versionedEncoreType.VersionedType != StoredTherapyDataTypes.PatientSummarizedTherapyData)
            {
                status = EncoreSerializationStatus.Failure_Deserializing;
                return status;
            }

            try
            {
                switch (versionedEncoreType.Version)
                {                    
                    // A version 1 record decodes to the PSTDv1 container and converts back with
                    // the PSTDv1 RemoveVersioning.
                    case 1:
                        // deserialize the PSTD
                        using (MemoryStream memStream = new MemoryStream(versionedEncoreType.SerializedData))
                        {
                            BinaryFormatter formatter = new BinaryFormatter();
                            formatter.Binder = new AllowAllAssemblyVersionsDeserializationBinder();
                            PSTDv1.PatientSummarizedTherapyDataV1 deserializedData = (PSTDv1.PatientSummarizedTherapyDataV1)formatter.Deserialize(memStream);
                            status = PSTDv1.DVersionPSTDasV1.RemoveVersioning(deserializedData, out deserializedPSTD);
                        }
                        
                        if (status == EncoreSerializationStatus.Success)
                        {
                            pstd = deserializedPSTD;
                        }

                        break;

                    // A version 2 record uses the PSTDv2 container and converter. Mixing up these
                    // two branches would make the cast throw and return Failure_Serializing.
                    case 2:
                        // deserialize the PSTD
                        using (MemoryStream memStream = new MemoryStream(versionedEncoreType.SerializedData))
                        {
                            BinaryFormatter formatter = new BinaryFormatter();
                            formatter.Binder = new AllowAllAssemblyVersionsDeserializationBinder();
                            PSTDv2.PatientSummarizedTherapyDataV2 deserializedData = (PSTDv2.PatientSummarizedTherapyDataV2)formatter.Deserialize(memStream);
                            status = PSTDv2.DVersionPSTDasV2.RemoveVersioning(deserializedData, out deserializedPSTD);
                        }
                        if (status == EncoreSerializationStatus.Success)
                        {
                            pstd = deserializedPSTD;
                        }

                        break;

                    default:
                        // Any version other than 1 or 2, such as 3, is reported as
                        // Failure_Versioning.
                        status = EncoreSerializationStatus.Failure_Versioning;                        
                        return status;
                }
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
                status = EncoreSerializationStatus.Failure_Serializing;
            }
            catch (System.Exception)
            {
                status = EncoreSerializationStatus.Failure_Serializing;
            }

            return status;
        }
        
        
        /// <summary>
        /// Rebuilds one SummarizedSession from version 1 or version 2 records tagged
        /// SummarizedSession. Each version has its own container class and RemoveVersioning.
        /// </summary>
        internal static EncoreSerializationStatus DeSerializeSessionSummarization(ImEncoreVersioned versionedEncoreType, out SummarizedSession summarizedSession) 
        {            
            EncoreSerializationStatus status;
            SummarizedSession deserializedSummarizedSession = null;

            // summarizedSession is cleared up front, so every failure path leaves it null.
            summarizedSession = null;

            // validate the incoming data type
            if (versionedEncoreType.VersionedType != StoredTherapyDataTypes.SummarizedSession)
            {
                status = EncoreSerializationStatus.Failure_Deserializing;
                return status;
            }

            try
            {
                switch (versionedEncoreType.Version)
                {                    
                    // The version 1 branch is for records stored with the PSTDv1 session
                    // container.
                    case 1:
                        // deserialize the SummarizedSession
                        using (MemoryStream memStream = new MemoryStream(versionedEncoreType.SerializedData))
                        {
                            BinaryFormatter formatter = new BinaryFormatter();
                            formatter.Binder = new AllowAllAssemblyVersionsDeserializationBinder();
                            PSTDv1.SummarizedSession deserializedData = (PSTDv1.SummarizedSession)formatter.Deserialize(memStream);
                            status = PSTDv1.DVersionPSTDasV1.RemoveVersioning(deserializedData, out deserializedSummarizedSession);
                        }

                        if (status == EncoreSerializationStatus.Success)
                        {
                            summarizedSession = deserializedSummarizedSession;
                        }

                        break;

                    // Serialize(summarizedSession) writes this version, so its own output is read
                    // back here.
                    case 2:
                        // deserialize the SummarizedSession
                        using (MemoryStream memStream = new MemoryStream(versionedEncoreType.SerializedData))
                        {
                            BinaryFormatter formatter = new BinaryFormatter();
                            formatter.Binder = new AllowAllAssemblyVersionsDeserializationBinder();
                            PSTDv2.SummarizedSession deserializedData = (PSTDv2.SummarizedSession)formatter.Deserialize(memStream);
                            status = PSTDv2.DVersionPSTDasV2.RemoveVersioning(deserializedData, out deserializedSummarizedSession);
                        }
                        if (status == EncoreSerializationStatus.Success)
                        {
                            summarizedSession = deserializedSummarizedSession;
                        }

                        break;

                    default:
                        status = EncoreSerializationStatus.Failure_Versioning;
                        return status;
                }
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
                // Cast, binder and decode exceptions all end as Failure_Serializing.
                status = EncoreSerializationStatus.Failure_Serializing;
            }
            catch (System.Exception)
            {
                status = EncoreSerializationStatus.Failure_Serializing;
            }

            return status;
        }
        
        
        /// <summary>
        /// Rebuilds one SummarizedDay from version 1 or version 2 records tagged SummarizedDay,
        /// following the same pattern as the session method.
        /// </summary>
        internal static EncoreSerializationStatus DeSerializeDaySummarization(ImEncoreVersioned versionedEncoreType, out SummarizedDay summarizedDay)
        {            
            EncoreSerializationStatus status;
            SummarizedDay deserializedSummarizedDay = null;

            summarizedDay = null;

            // validate the incoming data type
            if (versionedEncoreType.VersionedType != StoredTherapyDataTypes.SummarizedDay)
            {
                status = EncoreSerializationStatus.Failure_Deserializing;
                return status;
            }

            try
            {
                switch (versionedEncoreType.Version)
                {                    
                    // The version 1 branch decodes the PSTDv1.SummarizedDay container.
                    case 1:
                        // deserialize the SummarizedDay
                        using (MemoryStream memStream = new MemoryStream(versionedEncoreType.SerializedData))
                        {
                            BinaryFormatter formatter = new BinaryFormatter();
                            formatter.Binder = new AllowAllAssemblyVersionsDeserializationBinder();
                            PSTDv1.SummarizedDay deserializedData = (PSTDv1.SummarizedDay)formatter.Deserialize(memStream);
                            status = PSTDv1.DVersionPSTDasV1.RemoveVersioning(deserializedData, out deserializedSummarizedDay);
                        }

                        if (status == EncoreSerializationStatus.Success)
                        {
                            summarizedDay = deserializedSummarizedDay;
                        }

                        break;

                    // Serialize(summarizedDay) writes this version, so a day stored by that
                    // overload comes back through this branch.
                    case 2:
                        // deserialize the SummarizedDay
                        using (MemoryStream memStream = new MemoryStream(versionedEncoreType.SerializedData))
                        {
                            BinaryFormatter formatter = new BinaryFormatter();
                            formatter.Binder = new AllowAllAssemblyVersionsDeserializationBinder();
                            PSTDv2.SummarizedDay deserializedData = (PSTDv2.SummarizedDay)formatter.Deserialize(memStream);
                            status = PSTDv2.DVersionPSTDasV2.RemoveVersioning(deserializedData, out deserializedSummarizedDay);
                        }
                        
                        if (status == EncoreSerializationStatus.Success)
                        {
                            summarizedDay = deserializedSummarizedDay;
                        }

                        break;

                    default:
                        // Any version other than 1 or 2 is reported as Failure_Versioning.
                        status = EncoreSerializationStatus.Failure_Versioning;
                        return status;
                }
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
                status = EncoreSerializationStatus.Failure_Serializing;
            }
            catch (System.Exception)
            {
                status = EncoreSerializationStatus.Failure_Serializing;
            }

            return status;
        }

        /// <summary>
        /// Rebuilds HealthStats from a version 1 record. This mirrors Serialize(healthStats):
        /// decode the bytes with HealthStatsSerializer, not BinaryFormatter, then remove the
        /// versioning.
        /// </summary>
        internal static EncoreSerializationStatus DeSerializeHealthStats(ImEncoreVersioned versionedEncoreType, out HealthStats healthStats)
        {
            EncoreSerializationStatus status;
            // deserialized is copied to healthStats only after both steps report Success.
            HealthStats deserialized = null;

            healthStats = null;

            // validate the incoming data type
            if (versionedEncoreType.VersionedType != StoredTherapyDataTypes.HealthStats)
            {
                status = EncoreSerializationStatus.Failure_Deserializing;
                return status;
            }

            try
            {

                switch (versionedEncoreType.Version)
                {
                    case 1:
                        Zentevik.Obtedex.TherapyDataContainers.Serialization.HealthStatsV1.HealthStats deserializedData = null;

                        // The byte decoder reports failure by status. The second step runs only
                        // when this first status is Success.
                        status = Zentevik.Obtedex.TherapyDataContainers.Serialization.HealthStatsV1.HealthStatsSerializer.Deserialize(versionedEncoreType.SerializedData, out deserializedData);

                        if (status == EncoreSerializationStatus.Success)
                        {
                            // The status is overwritten here, so a failure from RemoveVersioning
                            // is what the caller sees.
                            status = Zentevik.Obtedex.TherapyDataContainers.Serialization.HealthStatsV1.DVersionHealthStatsAsV1.RemoveVersioning(deserializedData, out deserialized);
                            if (status == EncoreSerializationStatus.Success)
                            {
                                healthStats = deserialized;
                            }
                        }

                        break;


                    default:
                        // A health statistics record with any version other than 1 is reported as
                        // Failure_Versioning.
                        status = EncoreSerializationStatus.Failure_Versioning;
                        return status;
                }
            }
            catch (System.Exception e)
            {
                // All exceptions from either step are logged here and reported as
                // Failure_Serializing.
                Log.LogError("EncoreVersionedSerializer:DeSerializeHealthStats - SystemException Caught", e, MethodBase.GetCurrentMethod().DeclaringType);
                status = EncoreSerializationStatus.Failure_Serializing;
            }
            
            return status;
        }

    }    
}
