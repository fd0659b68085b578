/*
 * Converts version-1 serialized patient therapy device data (a whole record, a channel collection
 * or a single wave) into the current therapy data container types, and reports the outcome as a
 * status code instead of throwing. Each of the three public RemoveVersioning overloads sets its
 * out parameter to null, rejects a null input as bad input data, and turns a false result or an
 * exception from the private helpers into a versioning failure. The private helpers form a tree. A
 * record is rebuilt from its header fields, then its sessions (statistics, event log,
 * device-specific data, patient connections), then its periodic channel sets. Each channel
 * collection splits into periodic and compressed waves in small, medium and large variants. The
 * helpers return bool, stop at the first failure, and build into local objects so that a target
 * receives a part only after that part has converted in full.
 */
using System;
using System.Collections.Generic;

using Encore.DAL.Serialization.Types;
using Encore.TherapyData.DataContainer.Base;
using Encore.Utilities;

namespace Encore.DAL.Serialization.PTDv1
{
    using PTD = Zentevik.Obtedex.TherapyDataContainers.PTD;
    using PTDPeriodic = Zentevik.Obtedex.TherapyDataContainers.PTD.Periodic;
    using PTDStatistics = Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics;
    using PersistanceBase = Zentevik.Obtedex.TherapyDataContainers.Base;

    /// <summary>
    /// Instance members only identify this handler by version and stored data type; all conversion
    /// work is done by static members that keep no state between calls, so they can be called
    /// without an instance.
    /// </summary>
    internal class DVersionPTDasV1 : IVersionEncoreTypes
    {
        /// <summary>
        /// Fixed at 1; this handler only understands the version-1 layout that the helpers below
        /// read.
        /// </summary>
        public int Version
        {
            get { return 1; }
        }

        /// <summary>
        /// Always reports the patient therapy device data kind, pairing this handler with that
        /// stored type.
        /// </summary>
        public PersistanceBase.StoredTherapyDataTypes Type
        {
            get { return PersistanceBase.StoredTherapyDataTypes.PatientTherapyDeviceData; }
        }

        /// <summary>
        /// Converts a versioned channel collection into a flat list of current channels. Success
        /// gives a non-null list, which may be empty when both wave groups are absent. Bad input
        /// data means the argument was null. Failure_Versioning covers both a helper returning
        /// false and any exception thrown during conversion, including index errors from mismatched
        /// arrays deeper down.
        /// </summary>
        public static EncoreSerializationStatus RemoveVersioning(Channels versionedChannels,
                                                                 out List<PTDPeriodic.Channel> nonVersionedChannels)
        {
            var ret_val = EncoreSerializationStatus.Unknown;
            // Cleared first so that every failure path leaves the caller with null rather than a
            // partial list.
            nonVersionedChannels = null;
            if (versionedChannels == null)
            {
                ret_val = EncoreSerializationStatus.Failure_BadInputData;
            }
            else
            {
                try
                {
                    var DversionedChannels = new List<PTDPeriodic.Channel>();
                    // DversionChannels replaces the list built on the line above through its out
                    // parameter; the result is published only when the call reports success.
                    if (DversionChannels(versionedChannels, out DversionedChannels))
                    {
                        nonVersionedChannels = DversionedChannels;
                        ret_val = EncoreSerializationStatus.Success;
                    }
                    else
                    {
                        ret_val = EncoreSerializationStatus.Failure_Versioning;
                    }
                }
                catch (Exception)
                {
                    ret_val = EncoreSerializationStatus.Failure_Versioning;
                }
            }
            return ret_val;
        }

        /// <summary>
        /// Single-wave counterpart of the overload above. Only periodic waves of the small, medium
        /// or large kind convert; any other Wave subtype makes DversionChannel return false, which
        /// surfaces here as Failure_Versioning.
        /// </summary>
        public static EncoreSerializationStatus RemoveVersioning(Wave versionedChannel,
                                                                 out PTDPeriodic.Channel nonVersionedChannel)
        {
            var ret_val = EncoreSerializationStatus.Unknown;
            nonVersionedChannel = null;
            if (versionedChannel == null)
            {
                ret_val = EncoreSerializationStatus.Failure_BadInputData;
            }
            else
            {
                try
                {
                    PTDPeriodic.Channel DversionedChannel = null;
                    // On success the channel produced is a periodic channel, typed here as its
                    // Channel base.
                    if (DversionChannel(versionedChannel, out DversionedChannel))
                    {
                        nonVersionedChannel = DversionedChannel;
                        ret_val = EncoreSerializationStatus.Success;
                    }
                    else
                    {
                        ret_val = EncoreSerializationStatus.Failure_Versioning;
                    }
                }
                catch (Exception)
                {
                    ret_val = EncoreSerializationStatus.Failure_Versioning;
                }
            }
            return ret_val;
        }

        /// <summary>
        /// Rebuilds a complete record. The header fields are copied or converted first. Sessions
        /// are converted next, then the periodic channel sets. The new object reaches the caller
        /// only if both of those steps succeed and nothing throws; otherwise the out value stays
        /// null.
        /// </summary>
        public static EncoreSerializationStatus RemoveVersioning(PatientTherapyDeviceDataV1 ptdV1,
                                                                 out PTD.PatientTherapyDeviceData ptd)
        {
            var ret_val = EncoreSerializationStatus.Unknown;
            ptd = null;

            // Returns at once here, unlike the other overloads, but the status is the same
            // Failure_BadInputData.
            if (ptdV1 == null)
            {
                return EncoreSerializationStatus.Failure_BadInputData;
            }

            try
            {
                // The source category is derived from the record's DataSource, then converted, and
                // passed into the constructor together with the converted data source; both come
                // from the single DataSource field.
                var DversionedPTD = new PTD.PatientTherapyDeviceData(
                    SerializationConversions.ConvertSourceCategories(
                        DeviceDataFormatType.SourceCategoryType(ptdV1.DataSource)),
                    SerializationConversions.ConvertDeviceDataSource(ptdV1.DataSource));

                DversionedPTD.DownloadInteractionID = ptdV1.DownloadInteractionID;
                DversionedPTD.SerialNumber = ptdV1.SerialNumber;
                DversionedPTD.ModelNumber = ptdV1.ModelNumber;
                DversionedPTD.IsDuplicateData = ptdV1.IsDuplicateData;
                // The converted interaction type must be set before the session step, because
                // DversionCopySessions reads it from the new object to build the session
                // collection.
                DversionedPTD.InteractionType = SerializationConversions.ConvertInteractionTypes(ptdV1.InteractionType);
                DversionedPTD.TransportSource = SerializationConversions.ConvertTransportTypes(ptdV1.TransportSource);

                // The && short-circuits, so channels are never converted when session conversion
                // fails; a failed channel step after successful sessions still discards the whole
                // record, because ptd is only assigned inside this branch.
                if (DversionCopySessions(ptdV1, DversionedPTD, DversionedPTD.InteractionType) &&
                    DversionCopyChannels(ptdV1, DversionedPTD))
                {
                    ptd = DversionedPTD;
                    ret_val = EncoreSerializationStatus.Success;
                }
                else
                {
                    ret_val = EncoreSerializationStatus.Failure_Versioning;
                }
            }
            catch (Exception)
            {
                ret_val = EncoreSerializationStatus.Failure_Versioning;
            }

            return ret_val;
        }

        /// <summary>
        /// Copies the keyed periodic channel sets from the versioned record into ChannelSets,
        /// keeping each key. It returns false on null arguments or when any set fails to convert;
        /// when it returns false, ChannelSets is not assigned.
        /// </summary>
        private static bool DversionCopyChannels(PatientTherapyDeviceDataV1 ptdV1, PTD.PatientTherapyDeviceData ptd)
        {
            if ((ptdV1 == null) || (ptd == null))
            {
                return false;
            }

            // A null or empty source leaves ChannelSets as the constructor left it and still
            // counts as success, so records without periodic data convert normally.
            if ((ptdV1.PeriodicChannels != null) && (ptdV1.PeriodicChannels.Count > 0))
            {
                var versionedCSets = new Dictionary<uint, List<PTDPeriodic.Channel>>();
                foreach (var kvp in ptdV1.PeriodicChannels)
                {
                    // A key whose value is null is skipped, not failed, so the output dictionary
                    // can hold fewer keys than the source. For example, keys 1 and 2 with a null
                    // value under 2 yield a dictionary holding only key 1.
                    if (kvp.Value != null)
                    {
                        var versionedCSet = new List<PTDPeriodic.Channel>();
                        if (DversionChannels(kvp.Value, out versionedCSet))
                        {
                            versionedCSets.Add(kvp.Key, versionedCSet);
                        }
                        else
                        {
                            return false;
                        }
                    }
                }

                // Assigned only after every non-null set converted, so a failure part way leaves
                // the target untouched.
                ptd.ChannelSets = versionedCSets;
            }
            return true;
        }

        /// <summary>
        /// Flattens both wave groups of a versioned collection into one list. Periodic channels
        /// come first, in small, medium, large order, then compressed channels in the same size
        /// order. A null argument returns true with a null list; the public overload screens that
        /// case out before calling.
        /// </summary>
        private static bool DversionChannels(Channels versionedSessionChannels, out List<PTDPeriodic.Channel> channels)
        {
            channels = null;
            if (versionedSessionChannels != null)
            {
                var versionedChannels = new List<PTDPeriodic.Channel>();
                // Each group is optional, but a group that is present must convert entirely; a
                // false result from either helper returns false without setting channels.
                if ((versionedSessionChannels.PeriodicChannels != null) &&
                    (!DversionPeriodicChannels(versionedSessionChannels.PeriodicChannels, versionedChannels)))
                {
                    return false;
                }

                if ((versionedSessionChannels.CompressedChannels != null) &&
                    (!DversionCompressedChannels(versionedSessionChannels.CompressedChannels, versionedChannels)))
                {
                    return false;
                }

                // Published only after both groups succeeded, so callers never see a list holding
                // only the periodic half.
                channels = versionedChannels;
            }
            return true;
        }

        /// <summary>
        /// Dispatches a single wave to the periodic converter that matches its runtime size class.
        /// A null wave returns true with a null channel. An unrecognised subtype returns false.
        /// </summary>
        private static bool DversionChannel(Wave versionedSessionChannel, out PTDPeriodic.Channel channel)
        {
            channel = null;
            if (versionedSessionChannel != null)
            {
                PTDPeriodic.PeriodicChannel versionedChannels = null;
                // The type tests run small, then medium, then large. Each branch casts to the
                // tested type and converts, and the result of whichever matches is assigned below.
                if (versionedSessionChannel is PeriodicWaveSmall)
                {
                    var pws = (PeriodicWaveSmall)versionedSessionChannel;
                    if (!DversionSmallPeriodicWavelets(pws, out versionedChannels))
                    {
                        return false;
                    }
                }
                else if (versionedSessionChannel is PeriodicWaveMedium)
                {
                    var pwm = (PeriodicWaveMedium)versionedSessionChannel;
                    if (!DversionMediumPeriodicWavelets(pwm, out versionedChannels))
                    {
                        return false;
                    }
                }
                else if (versionedSessionChannel is PeriodicWaveLarge)
                {
                    var pwl = (PeriodicWaveLarge)versionedSessionChannel;
                    if (!DversionLargePeriodicWavelets(pwl, out versionedChannels))
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }

                channel = versionedChannels;
            }
            return true;
        }

        /// <summary>
        /// Converts every small, medium and large periodic wave in that order and appends them to
        /// the caller's list. A null array is treated as an empty group, but a null element inside
        /// an array fails the whole call.
        /// </summary>
        private static bool DversionPeriodicChannels(PeriodicChannels versionedPChannels,
                                                     List<PTDPeriodic.Channel> pChannels)
        {
            // Results gather in a local list, so the caller's list gains nothing when any wave
            // fails part way.
            var versionedChannels = new List<PTDPeriodic.Channel>();
            if (versionedPChannels.PeriodicSmalls != null)
            {
                foreach (var pws in versionedPChannels.PeriodicSmalls)
                {
                    if (pws == null)
                    {
                        return false;
                    }

                    PTDPeriodic.PeriodicChannel DversionedWaveletSet = null;
                    if (!DversionSmallPeriodicWavelets(pws, out DversionedWaveletSet))
                    {
                        return false;
                    }

                    versionedChannels.Add(DversionedWaveletSet);
                }
            }

            if (versionedPChannels.PeriodicMediums != null)
            {
                foreach (var pwm in versionedPChannels.PeriodicMediums)
                {
                    if (pwm == null)
                    {
                        return false;
                    }

                    PTDPeriodic.PeriodicChannel DversionedWaveletSet = null;
                    if (!DversionMediumPeriodicWavelets(pwm, out DversionedWaveletSet))
                    {
                        return false;
                    }

                    versionedChannels.Add(DversionedWaveletSet);
                }
            }

            if (versionedPChannels.PeriodicLarges != null)
            {
                foreach (var pwl in versionedPChannels.PeriodicLarges)
                {
                    if (pwl == null)
                    {
                        return false;
                    }

                    PTDPeriodic.PeriodicChannel DversionedWaveletSet = null;
                    if (!DversionLargePeriodicWavelets(pwl, out DversionedWaveletSet))
                    {
                        return false;
                    }

                    versionedChannels.Add(DversionedWaveletSet);
                }
            }

            // The only point where the caller's list is changed, reached only when every present
            // wave converted.
            pChannels.AddRange(versionedChannels);
            return true;
        }

        /// <summary>
        /// Turns a small periodic wave into a periodic channel. Each entry of Wavelets is one run
        /// of samples, and the entry at the same index in Starts gives its start time. Starts must
        /// therefore have at least as many entries as Wavelets, or indexing throws and the public
        /// caller reports a versioning failure.
        /// </summary>
        private static bool DversionSmallPeriodicWavelets(PeriodicWaveSmall pws,
                                                          out PTDPeriodic.PeriodicChannel pChannel)
        {
            pChannel = null;
            if ((pws == null) || (pws.Starts == null) || (pws.Wavelets == null))
            {
                return false;
            }

            // Signedness is taken from the range, not from the stored element type. For example,
            // MinOfRange -20 marks the samples as signed, while MinOfRange 0 marks them as
            // unsigned.
            var isSigned = pws.MinOfRange < 0;
            var starts = pws.Starts;
            var data = pws.Wavelets;
            // The channel type crosses between enums by its numeric value through int, so the two
            // enums must keep matching numbers for the same members; names are not compared.
            var info = new PTDPeriodic.PeriodicChannelInfo(pws.Period,
                                                           (PTD.PeriodicChannelTypes)((int)pws.ChannelType),
                                                           pws.MinOfRange, pws.MaxOfRange);
            var channel = new PTDPeriodic.PeriodicChannel(info);

            // Loops over Wavelets.Length; an empty array yields a channel with info but no
            // wavelets, which still counts as success.
            for (var setIndex = 0; setIndex < pws.Wavelets.Length; ++setIndex)
            {
                var waveletSet = data[setIndex];
                // A single null run fails the whole wave rather than being skipped.
                if (waveletSet == null)
                {
                    return false;
                }

                var waveletValues = new List<float>();
                foreach (var value in waveletSet)
                {
                    if (isSigned)
                    {
                        waveletValues.Add(value);
                    }
                    else
                    {
                        // For unsigned ranges the stored value is reinterpreted through a byte
                        // cast before widening to float, so an integral stored value of -1 becomes
                        // 255 and -56 becomes 200.
                        var unsignedValue = (byte)value;
                        waveletValues.Add(unsignedValue);
                    }
                }

                // Start times are converted per run through Conversions; each run keeps its own
                // start rather than being offset from the previous one.
                var setStart = Conversions.CtimeStructureToDateTime(starts[setIndex]);
                var wavelet = new PTDPeriodic.PeriodicWavelet(setStart, waveletValues);
                channel.Add(wavelet);
            }

            pChannel = channel;
            return true;
        }

        /// <summary>
        /// Same procedure as the small variant; only the unsigned reinterpretation width differs.
        /// </summary>
        private static bool DversionMediumPeriodicWavelets(PeriodicWaveMedium pwm,
                                                           out PTDPeriodic.PeriodicChannel pChannel)
        {
            pChannel = null;
            if ((pwm == null) || (pwm.Starts == null) || (pwm.Wavelets == null))
            {
                return false;
            }

            var isSigned = pwm.MinOfRange < 0;
            var starts = pwm.Starts;
            var data = pwm.Wavelets;
            var info = new PTDPeriodic.PeriodicChannelInfo(pwm.Period,
                                                           (PTD.PeriodicChannelTypes)((int)pwm.ChannelType),
                                                           pwm.MinOfRange, pwm.MaxOfRange);
            var channel = new PTDPeriodic.PeriodicChannel(info);

            for (var setIndex = 0; setIndex < pwm.Wavelets.Length; ++setIndex)
            {
                var waveletSet = data[setIndex];
                if (waveletSet == null)
                {
                    return false;
                }

                var waveletValues = new List<float>();
                foreach (var value in waveletSet)
                {
                    if (isSigned)
                    {
                        waveletValues.Add(value);
                    }
                    else
                    {
                        // Unsigned ranges go through ushort, so an integral stored value of -1
                        // becomes 65535.
                        var unsignedValue = (ushort)value;
                        waveletValues.Add(unsignedValue);
                    }
                }

                var setStart = Conversions.CtimeStructureToDateTime(starts[setIndex]);
                var wavelet = new PTDPeriodic.PeriodicWavelet(setStart, waveletValues);
                channel.Add(wavelet);
            }

            pChannel = channel;
            return true;
        }

        /// <summary>
        /// Same procedure as the small and medium variants, with a 32-bit unsigned
        /// reinterpretation.
        /// </summary>
        private static bool DversionLargePeriodicWavelets(PeriodicWaveLarge pwl,
                                                          out PTDPeriodic.PeriodicChannel pChannel)
        {
            pChannel = null;
            if ((pwl == null) || (pwl.Starts == null) || (pwl.Wavelets == null))
            {
                return false;
            }

            var isSigned = pwl.MinOfRange < 0;
            var starts = pwl.Starts;
            var data = pwl.Wavelets;
            var info = new PTDPeriodic.PeriodicChannelInfo(pwl.Period,
                                                           (PTD.PeriodicChannelTypes)((int)pwl.ChannelType),
                                                           pwl.MinOfRange, pwl.MaxOfRange);
            var channel = new PTDPeriodic.PeriodicChannel(info);

            for (var setIndex = 0; setIndex < pwl.Wavelets.Length; ++setIndex)
            {
                var waveletSet = data[setIndex];
                if (waveletSet == null)
                {
                    return false;
                }

                var waveletValues = new List<float>();
                foreach (var value in waveletSet)
                {
                    // Each value is widened to float first, and in the unsigned case the cast to
                    // uint is applied to that float, not to the raw stored value.
                    var tempValue = (float)value;
                    if (isSigned)
                    {
                        waveletValues.Add(tempValue);
                    }
                    else
                    {
                        var unsignedValue = (uint)tempValue;
                        waveletValues.Add(unsignedValue);
                    }
                }

                var setStart = Conversions.CtimeStructureToDateTime(starts[setIndex]);
                var wavelet = new PTDPeriodic.PeriodicWavelet(setStart, waveletValues);
                channel.Add(wavelet);
            }

            pChannel = channel;
            return true;
        }

        /// <summary>
        /// Compressed counterpart of DversionPeriodicChannels. It converts the small, medium and
        /// large groups in that order into a local list and appends them only when all succeed. A
        /// null group is skipped, but a null element fails the call.
        /// </summary>
        private static bool DversionCompressedChannels(CompressedChannels versionedCChannels,
                                                       List<PTDPeriodic.Channel> cChannels)
        {
            var cChans = new List<PTDPeriodic.Channel>();
            if (versionedCChannels.CompressedSmalls != null)
            {
                foreach (var cws in versionedCChannels.CompressedSmalls)
                {
                    if (cws == null)
                    {
                        return false;
                    }

                    PTDPeriodic.CompressedChannel versionedWaveletSet = null;
                    if (!DversionSmallCompressedWavelets(cws, out versionedWaveletSet))
                    {
                        return false;
                    }

                    cChans.Add(versionedWaveletSet);
                }
            }

            if (versionedCChannels.CompressedMediums != null)
            {
                foreach (var cwm in versionedCChannels.CompressedMediums)
                {
                    if (cwm == null)
                    {
                        return false;
                    }

                    PTDPeriodic.CompressedChannel versionedWaveletSet = null;
                    if (!DversionMediumCompressedWavelets(cwm, out versionedWaveletSet))
                    {
                        return false;
                    }

                    cChans.Add(versionedWaveletSet);
                }
            }

            if (versionedCChannels.CompressedLarges != null)
            {
                foreach (var cwl in versionedCChannels.CompressedLarges)
                {
                    if (cwl == null)
                    {
                        return false;
                    }

                    PTDPeriodic.CompressedChannel versionedWaveletSet = null;
                    if (!DversionLargeCompressedWavelets(cwl, out versionedWaveletSet))
                    {
                        return false;
                    }

                    cChans.Add(versionedWaveletSet);
                }
            }

            cChannels.AddRange(cChans);
            return true;
        }

        /// <summary>
        /// Turns a small compressed wave into a compressed channel. Each entry pairs a start time,
        /// a duration in seconds and a single value taken from three parallel arrays. There is no
        /// per-run sample list as in the periodic form.
        /// </summary>
        private static bool DversionSmallCompressedWavelets(CompressedWaveSmall cws,
                                                            out PTDPeriodic.CompressedChannel cChannel)
        {
            cChannel = null;
            // All three parallel arrays must be present; a missing one fails the wave rather than
            // yielding an empty channel.
            if ((cws == null) || (cws.Starts == null) || (cws.Durations == null) || (cws.Values == null))
            {
                return false;
            }

            var isSigned = cws.MinOfRange < 0;
            var starts = cws.Starts;
            var values = cws.Values;
            var durations = cws.Durations;
            // This info constructor receives the maximum before the minimum, the reverse of the
            // order used for periodic channel info above.
            var info = new PTDPeriodic.CompressedChannelInfo(
                (PTD.PeriodicChannelTypes)((int)cws.ChannelType), cws.MaxOfRange, cws.MinOfRange);
            var channel = new PTDPeriodic.CompressedChannel(info);

            // The loop is bounded by Values alone, so Starts and Durations need at least
            // Values.Length entries; a shorter array throws, and the public caller maps that to a
            // versioning failure.
            for (var valueIndex = 0; valueIndex < cws.Values.Length; ++valueIndex)
            {
                var setStart = Conversions.CtimeStructureToDateTime(starts[valueIndex]);
                // Durations are read as seconds; for example a stored 90 becomes a 1 minute 30
                // second span.
                var duration = TimeSpan.FromSeconds(durations[valueIndex]);
                PTDPeriodic.CompressedWavelet wavelet = null;
                if (isSigned)
                {
                    wavelet = new PTDPeriodic.CompressedWavelet(setStart, duration, values[valueIndex]);
                }
                else
                {
                    // Same unsigned reinterpretation as the periodic small form, so an integral
                    // stored value of -1 becomes 255.
                    var unsignedValue = (byte)values[valueIndex];
                    wavelet = new PTDPeriodic.CompressedWavelet(setStart, duration, unsignedValue);
                }

                channel.Add(wavelet);
            }

            cChannel = channel;
            return true;
        }

        /// <summary>
        /// Same procedure as the small compressed variant, with a 16-bit unsigned reinterpretation
        /// when the range minimum is not negative.
        /// </summary>
        private static bool DversionMediumCompressedWavelets(CompressedWaveMedium cwm,
                                                             out PTDPeriodic.CompressedChannel cChannel)
        {
            cChannel = null;
            if ((cwm == null) || (cwm.Starts == null) || (cwm.Durations == null) || (cwm.Values == null))
            {
                return false;
            }

            var isSigned = cwm.MinOfRange < 0;
            var starts = cwm.Starts;
            var values = cwm.Values;
            var durations = cwm.Durations;
            var info = new PTDPeriodic.CompressedChannelInfo(
                (PTD.PeriodicChannelTypes)((int)cwm.ChannelType), cwm.MaxOfRange, cwm.MinOfRange);
            var channel = new PTDPeriodic.CompressedChannel(info);

            for (var valueIndex = 0; valueIndex < cwm.Values.Length; ++valueIndex)
            {
                var setStart = Conversions.CtimeStructureToDateTime(starts[valueIndex]);
                var duration = TimeSpan.FromSeconds(durations[valueIndex]);
                PTDPeriodic.CompressedWavelet wavelet = null;
                if (isSigned)
                {
                    wavelet = new PTDPeriodic.CompressedWavelet(setStart, duration, values[valueIndex]);
                }
                else
                {
                    // An integral stored value of -1 becomes 65535 here.
                    var unsignedValue = (ushort)values[valueIndex];
                    wavelet = new PTDPeriodic.CompressedWavelet(setStart, duration, unsignedValue);
                }

                channel.Add(wavelet);
            }

            cChannel = channel;
            return true;
        }

        /// <summary>
        /// Same procedure as the other compressed variants, with a 32-bit unsigned reinterpretation
        /// when the range minimum is not negative.
        /// </summary>
        private static bool DversionLargeCompressedWavelets(CompressedWaveLarge cwl,
                                                            out PTDPeriodic.CompressedChannel cChannel)
        {
            cChannel = null;
            if ((cwl == null) || (cwl.Starts == null) || (cwl.Durations == null) || (cwl.Values == null))
            {
                return false;
            }

            var isSigned = cwl.MinOfRange < 0;
            var starts = cwl.Starts;
            var values = cwl.Values;
            var durations = cwl.Durations;
            var info = new PTDPeriodic.CompressedChannelInfo(
                (PTD.PeriodicChannelTypes)((int)cwl.ChannelType), cwl.MaxOfRange, cwl.MinOfRange);
            var channel = new PTDPeriodic.CompressedChannel(info);

            for (var valueIndex = 0; valueIndex < cwl.Values.Length; ++valueIndex)
            {
                var setStart = Conversions.CtimeStructureToDateTime(starts[valueIndex]);
                var duration = TimeSpan.FromSeconds(durations[valueIndex]);
                PTDPeriodic.CompressedWavelet wavelet = null;
                if (isSigned)
                {
                    wavelet = new PTDPeriodic.CompressedWavelet(setStart, duration, values[valueIndex]);
                }
                else
                {
                    var unsignedValue = (uint)values[valueIndex];
                    wavelet = new PTDPeriodic.CompressedWavelet(setStart, duration, unsignedValue);
                }

                channel.Add(wavelet);
            }

            cChannel = channel;
            return true;
        }

        /// <summary>
        /// Converts every session of the versioned record into a new session collection built for
        /// the given interaction type, then assigns that collection to ptd.
        /// </summary>
        private static bool DversionCopySessions(PatientTherapyDeviceDataV1 ptdV1, PTD.PatientTherapyDeviceData ptd,
                                                 Zentevik.Obtedex.TherapyDataContainers.InteractionTypes interactionType)
        {
            var ret_val = true;
            // Unlike channel data, a null Sessions collection is a failure, so a record must carry
            // a sessions collection, even an empty one, to convert.
            if ((ptdV1 == null) || (ptdV1.Sessions == null) || (ptd == null))
            {
                ret_val = false;
            }
            else
            {
                var versionedSessions = new PTD.TherapySessions(interactionType);
                foreach (var session in ptdV1.Sessions)
                {
                    // Null entries are skipped silently, while a session that fails conversion
                    // stops the loop at once.
                    if (session != null)
                    {
                        PTD.TherapySession DversionedSession = null;
                        if (DversionSession(session, ptdV1.DataSource, out DversionedSession))
                        {
                            versionedSessions.Add(DversionedSession);
                        }
                        else
                        {
                            ret_val = false;
                            break;
                        }
                    }
                }

                // Sessions are assigned only when every non-null entry converted, so ptd never
                // holds a partial collection.
                if (ret_val)
                {
                    ptd.Sessions = versionedSessions;
                }
            }

            return ret_val;
        }

        /// <summary>
        /// Rebuilds one session. Scalar fields are copied or converted, then the summary and
        /// histogram statistics, the event log, the device-specific data and the patient
        /// connections follow in that order. Any failing part returns false before the out value is
        /// set, so the caller sees either a complete session or null.
        /// </summary>
        private static bool DversionSession(TherapySession versionedSession,
                                            DeviceDataSource dSource,
                                            out PTD.TherapySession DversionedSession)
        {
            var ret_val = false;
            DversionedSession = null;

            if (versionedSession != null)
            {
                // The session's data source comes from the owning record, passed in by the caller,
                // not from the session itself.
                var tempSession = new PTD.TherapySession(versionedSession.SessionStartTime,
                                                         SerializationConversions.ConvertDeviceDataSource(dSource));
                tempSession.SessionID = versionedSession.SessionID;
                tempSession.Duration = versionedSession.Duration;
                tempSession.LastEventRelativeTime = versionedSession.LastEventRelativeTime;
                tempSession.StopCondition =
                    SerializationConversions.ConvertSessionStopConditions(versionedSession.StopCondition);
                tempSession.StartCondition =
                    SerializationConversions.ConvertSessionStartConditions(versionedSession.StartCondition);
                tempSession.TherapyMode = SerializationConversions.ConvertTherapyModes(versionedSession.TherapyMode);

                tempSession.HasPeriodicData = versionedSession.HasPeriodicData;

                // A missing statistics container, or a missing summary or histogram inside it, is
                // allowed and just adds nothing; a present one that fails to convert fails the
                // session.
                if (versionedSession.SessionStatistics != null)
                {
                    if (versionedSession.SessionStatistics.Summary != null)
                    {
                        PTDStatistics.SessionStatisticData DversionedStats = null;
                        if (!DversionSessionSummary(versionedSession, out DversionedStats))
                        {
                            return false;
                        }

                        tempSession.AddStatistics(DversionedStats);
                    }

                    if (versionedSession.SessionStatistics.Histogram != null)
                    {
                        PTDStatistics.SessionStatisticData DversionedStats = null;
                        if (!DversionSessionHistogram(versionedSession, out DversionedStats))
                        {
                            return false;
                        }

                        tempSession.AddStatistics(DversionedStats);
                    }
                }

                // An event log that is null or empty is skipped; otherwise every event must map to
                // a known category.
                if (versionedSession.EventLog != null && versionedSession.EventLog.Count > 0)
                {
                    if (!DversionEventLog(versionedSession, tempSession))
                    {
                        return false;
                    }
                }

                // Starts as null and is assigned unconditionally below, so a session without
                // device-specific data gets null there.
                PTD.DeviceSpecificTherapyData deviceSpecificTherapyData = null;
                if (versionedSession.DeviceSpecificTherapySessionData != null)
                {
                    if (!DversionDeviceSpecificData(versionedSession.DeviceSpecificTherapySessionData,
                                                    out deviceSpecificTherapyData))
                    {
                        return false;
                    }
                }

                tempSession.DeviceSpecificTherapySessionData = deviceSpecificTherapyData;

                // Connections are copied only when at least one exists.
                if ((versionedSession.PatientConnections != null) && (versionedSession.PatientConnections.Count > 0))
                {
                    if (!DversionPatientConnections(versionedSession, tempSession))
                    {
                        return false;
                    }
                }

                DversionedSession = tempSession;
                ret_val = true;
            }

            return ret_val;
        }

        /// <summary>
        /// Copies each versioned event into the new session by category. The category is converted
        /// first, the event is cast to the matching concrete class, and the concrete fields are
        /// copied through their own type conversions. It returns false for null arguments or any
        /// unhandled category.
        /// </summary>
        private static bool DversionEventLog(TherapySession versionedSession, PTD.TherapySession DversionedSession)
        {
            var ret_val = false;
            if ((versionedSession != null) && (DversionedSession != null))
            {
                foreach (DeviceEvent item in versionedSession.EventLog)
                {
                    PTD.Events.DeviceEvent newEvent;
                    // The switch is on the converted category, not the versioned event type, so a
                    // new category needs both a conversion entry and a case here.
                    switch (SerializationConversions.ConvertDeviceEventCategory(item.EventType))
                    {
                    case Zentevik.Obtedex.TherapyDataContainers.PTD.DeviceEventCategory.PressureChange:
                        {
                            var pce = item as PressureChangeEvent;
                            newEvent = new PTD.Events.PressureChangeEvent(
                                SerializationConversions.ConvertPressureChangeEventType(pce.Type), pce.EventRelativeTime,
                                pce.Pressure);
                            DversionedSession.AddEvent(newEvent);
                            break;
                        }

                    case Zentevik.Obtedex.TherapyDataContainers.PTD.DeviceEventCategory.PressurePoint:
                        {
                            var ppe = item as PressurePointEvent;
                            newEvent = new PTD.Events.PressurePointEvent(
                                SerializationConversions.ConvertPressurePointEventType(ppe.Type), ppe.EventRelativeTime,
                                ppe.Pressure,
                                SerializationConversions.ConvertEventLocationWithinSession(ppe.LocationLogged));
                            DversionedSession.AddEvent(newEvent);
                            break;
                        }

                    case Zentevik.Obtedex.TherapyDataContainers.PTD.DeviceEventCategory.SettingsChange:
                        {
                            var sce = item as SettingsChangeEvent;
                            newEvent = new PTD.Events.SettingsChangeEvent(
                                SerializationConversions.ConvertSettingChangeEventType(sce.Type), sce.EventRelativeTime,
                                sce.Value);
                            DversionedSession.AddEvent(newEvent);
                            break;
                        }

                    case Zentevik.Obtedex.TherapyDataContainers.PTD.DeviceEventCategory.StateChange:
                        {
                            var sce = item as StateChangeEvent;
                            newEvent = new PTD.Events.StateChangeEvent(
                                SerializationConversions.ConvertStateChangeEventType(sce.Type), sce.EventRelativeTime);
                            DversionedSession.AddEvent(newEvent);
                            break;
                        }

                    case Zentevik.Obtedex.TherapyDataContainers.PTD.DeviceEventCategory.Therapy:
                        {
                            var te = item as TherapyEvent;
                            newEvent = new PTD.Events.TherapyEvent(
                                SerializationConversions.ConvertTherapyEventType(te.Type), te.EventRelativeTime, te.Value);
                            DversionedSession.AddEvent(newEvent);
                            break;
                        }

                    // This event class takes the duration in its constructor and receives Value
                    // separately through a property.
                    case Zentevik.Obtedex.TherapyDataContainers.PTD.DeviceEventCategory.DurationBasedTherapy:
                        {
                            var dte = item as DurationBasedTherapyEvent;
                            var tempEvent = new PTD.Events.DurationBasedTherapyEvent(
                                SerializationConversions.ConvertDurationBasedTherapyEventType(dte.Type),
                                dte.EventRelativeTime, dte.Duration);
                            newEvent = tempEvent;
                            tempEvent.Value = dte.Value;
                            DversionedSession.AddEvent(newEvent);
                            break;
                        }

                    case PTD.DeviceEventCategory.Flow:
                        {
                            var fe = item as FlowEvent;
                            newEvent = new PTD.Events.FlowEvent(SerializationConversions.ConvertFlowEventType(fe.Type),
                                                                fe.EventRelativeTime, fe.Value);
                            DversionedSession.AddEvent(newEvent);
                            break;
                        }

                    case PTD.DeviceEventCategory.SleepLinkOximetry:
                        {
                            var sleo = item as SleepLinkOximetryEvent;
                            newEvent = new PTD.Events.SleepLinkOximetryEvent(
                                SerializationConversions.ConvertSleepLinkOximetryEventTypes(sleo.Type),
                                sleo.EventRelativeTime, sleo.EventValue);
                            DversionedSession.AddEvent(newEvent);
                            break;
                        }

                    // An unknown category returns false and discards the rest of the log;
                    // DversionSession then fails the session and, through it, the whole record.
                    default:
                        return false;
                    }

                    // Duration is set after the switch for every handled event, including
                    // duration-based therapy events.
                    newEvent.Duration = item.Duration;
                }

                ret_val = true;
            }
            return ret_val;
        }

        /// <summary>
        /// Builds the session summary statistics. The versioned summary type selects which summary
        /// class to create, each built from the session's converted therapy mode, and then every
        /// supported statistic is copied into it. It returns false when any level is missing or the
        /// summary type is unhandled.
        /// </summary>
        private static bool DversionSessionSummary(TherapySession versionedSession,
                                                   out PTDStatistics.SessionStatisticData DversionedSessionStats)
        {
            var ret_val = false;

            DversionedSessionStats = null;

            if (versionedSession != null)
            {
                if (versionedSession.SessionStatistics != null)
                {
                    if (versionedSession.SessionStatistics.Summary != null)
                    {
                        var versionedSummary = versionedSession.SessionStatistics.Summary;
                        PTDStatistics.SessionSummary.TherapyDeviceSummary newSummary;
                        switch (SerializationConversions.ConvertSessionSummaryTypes(
                            versionedSummary.SessionSummaryType))
                        {
                        case PTD.SessionSummaryTypes.ST:
                            {
                                newSummary = new PTDStatistics.SessionSummary.SleepTrendSummary(
                                    SerializationConversions.ConvertTherapyModes(versionedSession.TherapyMode));
                                break;
                            }

                        // Both ST2 and ST3 map to the same summary class.
                        case PTD.SessionSummaryTypes.ST2:
                        case PTD.SessionSummaryTypes.ST3:
                            {
                                newSummary = new PTDStatistics.SessionSummary.SleepTrendSummary2(
                                    SerializationConversions.ConvertTherapyModes(versionedSession.TherapyMode));
                                break;
                            }

                        case PTD.SessionSummaryTypes.SAT:
                            {
                                newSummary = new PTDStatistics.SessionSummary.SmartAutoTrendSummary(
                                    SerializationConversions.ConvertTherapyModes(versionedSession.TherapyMode));
                                break;
                            }

                        case PTD.SessionSummaryTypes.VT:
                            {
                                newSummary = new PTDStatistics.SessionSummary.VentilatorTrendSummary(
                                    SerializationConversions.ConvertTherapyModes(versionedSession.TherapyMode));
                                break;
                            }

                        case PTD.SessionSummaryTypes.VT2:
                            {
                                newSummary = new PTDStatistics.SessionSummary.VentilatorTrendSummary2(
                                    SerializationConversions.ConvertTherapyModes(versionedSession.TherapyMode));
                                break;
                            }

                        case PTD.SessionSummaryTypes.VT3:
                            {
                                newSummary = new PTDStatistics.SessionSummary.VentilatorTrendSummary3(
                                    SerializationConversions.ConvertTherapyModes(versionedSession.TherapyMode));
                                break;
                            }

                        case PTD.SessionSummaryTypes.CT:
                            {
                                newSummary = new PTDStatistics.SessionSummary.ClassicTrendSummary(
                                    SerializationConversions.ConvertTherapyModes(versionedSession.TherapyMode));
                                break;
                            }

                        case PTD.SessionSummaryTypes.SNCH:
                            {
                                newSummary = new PTDStatistics.SessionSummary.SynchronyTrendSummary(
                                    SerializationConversions.ConvertTherapyModes(versionedSession.TherapyMode));
                                break;
                            }

                        case PTD.SessionSummaryTypes.QS2009:
                            {
                                newSummary = new PTDStatistics.SessionSummary.Q50SeriesSummary(
                                    SerializationConversions.ConvertTherapyModes(versionedSession.TherapyMode));
                                break;
                            }

                        case PTD.SessionSummaryTypes.MERLIN:
                            {
                                newSummary = new PTDStatistics.SessionSummary.YodaSummary(
                                    SerializationConversions.ConvertTherapyModes(versionedSession.TherapyMode));
                                break;
                            }

                        // An unhandled summary type fails the session; statistics are never copied
                        // into a partially typed summary.
                        default:
                            return false;
                        }

                        // Walks every value of the versioned StatisticType enum and asks the
                        // summary for the statistics of that type, so output order follows the
                        // enum's value order rather than the stored order.
                        foreach (Encore.PTD.DataContainers.StatisticType statType in
                                 Enum.GetValues(typeof(Encore.PTD.DataContainers.StatisticType)))
                        {
                            var iter = versionedSummary.GetStatisticsEnumerator(statType);
                            while (iter.MoveNext())
                            {
                                var statData = iter.Current as StatisticData;
                                // Selection uses the converted type of each statistic, and each
                                // case then casts to the concrete versioned statistic class before
                                // copying its sub-type and value.
                                switch (SerializationConversions.ConvertStatisticType(statData.Type))
                                {
                                case PTD.StatisticType.TimeAt:
                                    {
                                        var tas = (TimeAtStatistic)statData;
                                        var newTAS = new PTDStatistics.TimeAtStatistic(
                                            SerializationConversions.ConvertTimeAtTypes(tas.TimeAtType), tas.StatValue);
                                        newSummary.Add(newTAS);
                                        break;
                                    }

                                case PTD.StatisticType.MinMaxAvgPct:
                                    {
                                        var mmaps = (MinMaxAvgPctStatistic)statData;
                                        var newMMAPS = new PTDStatistics.MinMaxAvgPctStatistic(
                                            SerializationConversions.ConvertMMAPTypes(mmaps.MMAPType), mmaps.StatValue);
                                        newSummary.Add(newMMAPS);
                                        break;
                                    }

                                case PTD.StatisticType.Counter:
                                    {
                                        var cs = (CounterStatistic)statData;
                                        var newCS = new PTDStatistics.CounterStatistic(
                                            SerializationConversions.ConvertCounterTypes(cs.CounterType), cs.StatValue);
                                        newSummary.Add(newCS);
                                        break;
                                    }

                                // Statistics of any other converted type are dropped without
                                // failing, unlike unknown summary types.
                                default:
                                    break;
                                }
                            }
                        }

                        DversionedSessionStats = newSummary;
                        ret_val = true;
                    }
                }
            }
            return ret_val;
        }

        /// <summary>
        /// Rebuilds the pressure histogram. It keeps the histogram start time and copies, for each
        /// pressure level, its converted pressure type and every counter with its converted counter
        /// type and value. It returns false only when the session, its statistics or its histogram
        /// is missing.
        /// </summary>
        private static bool DversionSessionHistogram(TherapySession versionedSession,
                                                     out PTDStatistics.SessionStatisticData DversionedSessionStats)
        {
            var ret_val = false;
            DversionedSessionStats = null;

            if (versionedSession != null)
            {
                if (versionedSession.SessionStatistics != null)
                {
                    if (versionedSession.SessionStatistics.Histogram != null)
                    {
                        var versionedHistogram = versionedSession.SessionStatistics.Histogram;
                        var newPressureHistogram =
                            new PTDStatistics.Histogram.PressureHistogram(versionedHistogram.HistogramStartTime);

                        // Levels and their counters are copied in enumeration order with no
                        // filtering, so an empty histogram yields an empty one.
                        foreach (HistogramCountersAtPressure versionedCounters in versionedHistogram)
                        {
                            var newCounters =
                                new PTDStatistics.Histogram.HistogramCountersAtPressure(versionedCounters.Pressure,
                                                                SerializationConversions.ConvertPressureType(
                                                                    versionedCounters.HistogramPressureType));

                            foreach (HistogramCounterStatistic versionedHCounter in versionedCounters)
                            {
                                var newHCounter = new PTDStatistics.HistogramCounterStatistic(
                                    SerializationConversions.ConvertHistogramCounterTypes(versionedHCounter.CounterType),
                                    versionedHCounter.StatValue);
                                newCounters.Add(newHCounter);
                            }

                            newPressureHistogram.Add(newCounters);
                        }

                        DversionedSessionStats = newPressureHistogram;
                        ret_val = true;
                    }
                }
            }
            return ret_val;
        }

        /// <summary>
        /// Copies each connection's start and duration into the new session's existing
        /// PatientConnections collection. The result stays true, and the caller only calls this
        /// when at least one connection exists.
        /// </summary>
        private static bool DversionPatientConnections(TherapySession versiondSession,
                                                       PTD.TherapySession DversionedSession)
        {
            var ret_val = true;
            foreach (PatientConnection versionedConnection in versiondSession.PatientConnections)
            {
                var newConnection = new PTD.PatientConnection(versionedConnection.ConnectionStart,
                                                              versionedConnection.ConnectionDuration);
                DversionedSession.PatientConnections.Add(newConnection);
            }
            return ret_val;
        }

        /// <summary>
        /// Converts device-specific session data. Only the Q-series form is handled, mapped to the
        /// Q50 series container with its flags, ramp activation count and converted pressure-point
        /// logging mechanism. Any other type returns false, which DversionSession treats as a
        /// session failure.
        /// </summary>
        private static bool DversionDeviceSpecificData(DeviceSpecificTherapyData deviceSpecificData,
                                                       out PTD.DeviceSpecificTherapyData DversionedDeviceSpecificData)
        {
            var ret_val = true;
            DversionedDeviceSpecificData = null;

            // The null test matters only for direct callers, since DversionSession calls this only
            // with non-null data.
            if (deviceSpecificData != null && deviceSpecificData is QSeriesTherapyData)
            {
                var qData = deviceSpecificData as QSeriesTherapyData;
                var q50Data = new PTD.Q50SeriesTherapyData();

                q50Data.DeviceDetectsRERAs = qData.DeviceDetectsRERAs;
                q50Data.DeviceDifferentiatesObstructedAndClearAirwayApneas =
                    qData.DeviceDifferentiatesObstructedAndClearAirwayApneas;
                q50Data.FlowSensorErrorAtSessionStart = qData.FlowSensorErrorAtSessionStart;
                q50Data.NumberOfRampActivations = qData.NumberOfRampActivations;
                q50Data.PressurePointLoggingMechanism =
                    SerializationConversions.ConvertPressurePointLoggingMechanismType(
                        qData.PressurePointLoggingMechanism);

                DversionedDeviceSpecificData = q50Data;
            }
            else
            {
                return false;
            }

            return ret_val;
        }
    }
}
