/*
 * Converts an in-memory patient therapy device data object into its version 1 serializable form, a
 * PatientTherapyDeviceDataV1, or converts a single channel into a Wave. The two ApplyVersioning
 * overloads are the entry points. The device data overload copies the identity fields, then runs
 * source information, sessions and channels in that order, and stops at the first step that
 * reports false. Every private helper returns a bool and hands its result through an out
 * parameter, so any failure flows back up as Failure_Versioning and the caller's out argument
 * stays null. Sessions pull in statistics, event logs, device specific data and patient
 * connections, while channels are sorted by value range into small, medium or large periodic or
 * compressed waves. No state is kept between calls, and every method is static.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zentevik.Obtedex.TherapyDataContainers.Base;
using Zentevik.Obtedex.TherapyDataContainers.PTD;
using Zentevik.Obtedex.TherapyDataContainers.PTD.Periodic;
using Zentevik.Obtedex.TherapyDataContainers.PTD.Events;
using Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics;
using Encore.DataContainers;
using Encore.DAL.Serialization.Types;
using Encore.Utilities;
using Encore.PTD.DataContainers;


namespace Encore.DAL.Serialization.PTDv1
{
    //Internal class that acts as a proxy for applying versioning
    internal class VersionPTDasV1 : IVersionEncoreTypes
    {
        #region public properties

        /// <summary>
        /// Always 1, the format version this class reports to IVersionEncoreTypes callers.
        /// </summary>
        public Int32 Version
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Always PatientTherapyDeviceData, which identifies the stored data type this versioner
        /// handles.
        /// </summary>
        public StoredTherapyDataTypes Type
        {
            get
            {
                return StoredTherapyDataTypes.PatientTherapyDeviceData;
            }
        }

        #endregion

        #region public methods

        #region static methods

        /// <summary>
        /// Builds a complete V1 copy of ptd into a temporary object and publishes it to ptdV1 only
        /// after every step succeeds, so ptdV1 is null on any failure. Returns Failure_BadInputData
        /// for a null ptd, Success when all steps pass, and Failure_Versioning when a step returns
        /// false or any exception is thrown while copying.
        /// </summary>
        public static EncoreSerializationStatus ApplyVersioning(PatientTherapyDeviceData ptd, out PatientTherapyDeviceDataV1 ptdV1)
        {
            EncoreSerializationStatus status = EncoreSerializationStatus.Unknown;
            ptdV1 = null;
            if(ptd == null)
            {
                status = EncoreSerializationStatus.Failure_BadInputData;
                return status;
            }
            try
            {
                PatientTherapyDeviceDataV1 tmpPtdV1 = new PatientTherapyDeviceDataV1();
                tmpPtdV1.DownloadInteractionID = ptd.DownloadInteractionID;
                tmpPtdV1.SerialNumber = ptd.SerialNumber;
                tmpPtdV1.ModelNumber = ptd.ModelNumber;
                tmpPtdV1.IsDuplicateData = ptd.IsDuplicateData;
                // Must run before the session step. It sets tmpPtdV1.InteractionType, which the
                // next call passes in to build the TherapySessions collection. If the calls were
                // swapped, sessions would get whatever interaction type the new container starts
                // with.
                if(!versionSourceInformation(ptd, tmpPtdV1))
                {
                    status = EncoreSerializationStatus.Failure_Versioning;
                    return status;
                }
                // Fails when ptd.Sessions is null or when any non-null session cannot be
                // versioned; in either case the channel step is never reached.
                if(!versionCopySessions(ptd, tmpPtdV1, tmpPtdV1.InteractionType))
                {
                    status = EncoreSerializationStatus.Failure_Versioning;
                    return status;
                }
                // Channel data is optional here, because a null or empty ChannelSets still
                // succeeds.
                if(!versionCopyChannels(ptd, tmpPtdV1))
                {
                    status = EncoreSerializationStatus.Failure_Versioning;
                    return status;
                }
                ptdV1 = tmpPtdV1;
                status = EncoreSerializationStatus.Success;
            }
            catch(Exception)
            {
                // Exceptions from the helpers end up here, including conversions, casts,
                // Convert.ToInt32 overflows and dictionary key clashes. Callers therefore always
                // receive a status rather than an exception.
                status = EncoreSerializationStatus.Failure_Versioning;
            }
            return status;
        }

        /// <summary>
        /// Versions one channel on its own, outside a full device data object; sessionId is not
        /// read. Returns Failure_BadInputData for a null channel and Success when versionChannel
        /// succeeds. Returns Failure_Versioning when the channel is neither periodic nor
        /// compressed, fails its own checks, or throws. versionedChannel is assigned only in the
        /// success case.
        /// </summary>
        public static EncoreSerializationStatus ApplyVersioning(uint sessionId, Channel nonVersionedChannel, out Wave versionedChannel)
        {
            EncoreSerializationStatus error = EncoreSerializationStatus.Unknown;
            versionedChannel = null;
            if(nonVersionedChannel == null)
            {
                error = EncoreSerializationStatus.Failure_BadInputData;
                return error;
            }
            try
            {
                Wave tmpVersionedChannel = null;
                if(!versionChannel(nonVersionedChannel, out tmpVersionedChannel))
                {
                    error = EncoreSerializationStatus.Failure_Versioning;
                    return error;
                }
                versionedChannel = tmpVersionedChannel;
                error = EncoreSerializationStatus.Success;
            }
            catch(Exception)
            {
                error = EncoreSerializationStatus.Failure_Versioning;
            }
            return error;
        }

        #endregion

        #endregion

        #region private methods

        #region source information

        /// <summary>
        /// Maps the three source enums through SerializationConversions. It has no failing path of
        /// its own and always returns true, so only an exception from a conversion can stop
        /// versioning at this step.
        /// </summary>
        static private bool versionSourceInformation(PatientTherapyDeviceData ptd, PatientTherapyDeviceDataV1 ptdV1)
        {
            bool success = true;
            ptdV1.TransportSource = SerializationConversions.ConvertTransportTypes(ptd.TransportSource);
            ptdV1.DataSource = SerializationConversions.ConvertDeviceDataSource(ptd.DataSource);
            ptdV1.InteractionType = SerializationConversions.ConvertInteractionTypes(ptd.InteractionType);
            return success;
        }

        #endregion

        #region channel data

        /// <summary>
        /// Rebuilds ptd.ChannelSets as a dictionary keyed by the same UInt32 keys. Each value is a
        /// Channels object that splits the set's channels into periodic and compressed groups of
        /// small, medium and large waves. Returns false as soon as any channel fails to version,
        /// leaving ptdV1.PeriodicChannels untouched. A null or empty ChannelSets also leaves it
        /// untouched but returns true.
        /// </summary>
        static private bool versionCopyChannels(PatientTherapyDeviceData ptd, PatientTherapyDeviceDataV1 ptdV1)
        {
            if(ptd.ChannelSets != null && ptd.ChannelSets.Count > 0)
            {
                IDictionary<UInt32, Channels> channelSets = new Dictionary<UInt32, Channels>();
                foreach(KeyValuePair<UInt32, List<Channel>> channelSet in ptd.ChannelSets)
                {
                    // There is one list per wave class. Each channel lands in the list matching
                    // the concrete type that versionChannel returned, and channels keep their
                    // order from the set within each list.
                    List<PeriodicWaveSmall> pSmalls = new List<PeriodicWaveSmall>();
                    List<PeriodicWaveMedium> pMediums = new List<PeriodicWaveMedium>();
                    List<PeriodicWaveLarge> pLarges = new List<PeriodicWaveLarge>();

                    List<CompressedWaveSmall> cSmalls = new List<CompressedWaveSmall>();
                    List<CompressedWaveMedium> cMediums = new List<CompressedWaveMedium>();
                    List<CompressedWaveLarge> cLarges = new List<CompressedWaveLarge>();

                    foreach(Channel c in channelSet.Value)
                    {
                        Wave versionedChannel = null;
                        // A single failing channel aborts all sets, not only the one being built.
                        if(!versionChannel(c, out versionedChannel))
                        {
                            return false;
                        }
                        // A result that is none of these six types is added nowhere and does not
                        // fail the set.
                        if(versionedChannel is PeriodicWaveSmall)
                        {
                            pSmalls.Add((PeriodicWaveSmall)versionedChannel);
                        }
                        else if(versionedChannel is PeriodicWaveMedium)
                        {
                            pMediums.Add((PeriodicWaveMedium)versionedChannel);
                        }
                        else if(versionedChannel is PeriodicWaveLarge)
                        {
                            pLarges.Add((PeriodicWaveLarge)versionedChannel);
                        }
                        else if(versionedChannel is CompressedWaveSmall)
                        {
                            cSmalls.Add((CompressedWaveSmall)versionedChannel);
                        }
                        else if(versionedChannel is CompressedWaveMedium)
                        {
                            cMediums.Add((CompressedWaveMedium)versionedChannel);
                        }
                        else if(versionedChannel is CompressedWaveLarge)
                        {
                            cLarges.Add((CompressedWaveLarge)versionedChannel);
                        }
                    }
                    PeriodicChannels pChannels = new PeriodicChannels();
                    // Arrays are assigned only for non-empty lists. A group with no channels
                    // therefore keeps whatever value the new PeriodicChannels starts with, rather
                    // than getting an empty array.
                    if(pSmalls.Count > 0)
                    {
                        pChannels.PeriodicSmalls = pSmalls.ToArray();
                    }
                    if(pMediums.Count > 0)
                    {
                        pChannels.PeriodicMediums = pMediums.ToArray();
                    }
                    if(pLarges.Count > 0)
                    {
                        pChannels.PeriodicLarges = pLarges.ToArray();
                    }

                    CompressedChannels cChannels = new CompressedChannels();
                    // Same rule for the compressed groups: empty lists leave the
                    // CompressedChannels property at its initial value.
                    if(cSmalls.Count > 0)
                    {
                        cChannels.CompressedSmalls = cSmalls.ToArray();
                    }
                    if(cMediums.Count > 0)
                    {
                        cChannels.CompressedMediums = cMediums.ToArray();
                    }
                    if(cLarges.Count > 0)
                    {
                        cChannels.CompressedLarges = cLarges.ToArray();
                    }

                    // The Channels object is constructed with the set key and stored under that
                    // same key. Dictionary.Add throws on a repeated key, and the catch in
                    // ApplyVersioning turns that into Failure_Versioning.
                    Channels channels = new Channels(channelSet.Key);
                    channels.PeriodicChannels = pChannels;
                    channels.CompressedChannels = cChannels;

                    channelSets.Add(channelSet.Key, channels);
                }
                // Assigned only after every set has been built, so a failure partway through
                // leaves the property unset.
                ptdV1.PeriodicChannels = channelSets;
            }
            return true;
        }

        #region periodic

        /// <summary>
        /// Dispatches on the runtime channel type, testing PeriodicChannel first and then
        /// CompressedChannel. Any other Channel subtype, or a null channel, returns false with
        /// versionedChannel null. A helper that fails also leaves versionedChannel null.
        /// </summary>
        static private bool versionChannel(Channel channel, out Wave versionedChannel)
        {
            bool success = false;
            versionedChannel = null;
            Wave temp = null;

            PeriodicChannel pChannel = channel as PeriodicChannel;
            if(pChannel != null)
            {
                if(versionPeriodicChannel(pChannel, out temp))
                {
                    versionedChannel = temp;
                    success = true;
                }
            }
            else
            {
                CompressedChannel cChannel = channel as CompressedChannel;
                if(cChannel != null)
                {
                    if(versionCompressedChannel(cChannel, out temp))
                    {
                        versionedChannel = temp;
                        success = true;
                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Picks the wave width from the span MaxOfRange minus MinOfRange, not from the sample
        /// values. For example, Min 0 and Max 255 give diff 255, which is under 256, so a
        /// PeriodicWaveSmall is built. Min 0 and Max 256 give 256 and a PeriodicWaveMedium. Min
        /// -100 and Max 40000 give 40100, under 65536, which is also medium. Returns false for a
        /// null channel or ChannelInfo, or when the wavelet copy fails.
        /// </summary>
        static private bool versionPeriodicChannel(PeriodicChannel pChannel, out Wave versionedPChannel)
        {
            versionedPChannel = null;
            if(pChannel == null || pChannel.ChannelInfo == null)
            {
                return false;
            }

            long diff = pChannel.ChannelInfo.MaxOfRange - pChannel.ChannelInfo.MinOfRange;
            if(diff < Math.Pow(2, 8)) // 8-bits
            {
                // Min and max go through Convert.ToInt32, which throws OverflowException for
                // values outside the Int32 range; the exception reaches the catch in
                // ApplyVersioning. ChannelType is narrowed to a byte by cast.
                PeriodicWaveSmall pws = new PeriodicWaveSmall((byte)pChannel.ChannelInfo.ChannelType, System.Convert.ToInt32(pChannel.ChannelInfo.MinOfRange), System.Convert.ToInt32(pChannel.ChannelInfo.MaxOfRange), pChannel.ChannelInfo.PeriodInMilliseconds);
                if(!versionSmallPeriodicWavelets(pChannel, pws))
                {
                    return false;
                }
                versionedPChannel = pws;
            }
            else if(diff < Math.Pow(2, 16)) // 16-bits
            {
                PeriodicWaveMedium pwm = new PeriodicWaveMedium((byte)pChannel.ChannelInfo.ChannelType, System.Convert.ToInt32(pChannel.ChannelInfo.MinOfRange), System.Convert.ToInt32(pChannel.ChannelInfo.MaxOfRange), pChannel.ChannelInfo.PeriodInMilliseconds);
                if(!versionMediumPeriodicWavelets(pChannel, pwm))
                {
                    return false;
                }
                versionedPChannel = pwm;
            }
            else if(diff < Math.Pow(2, 32)) // 32-bits
            {
                // Unlike the smaller widths, the large wave receives MinOfRange and MaxOfRange
                // without going through Convert.ToInt32.
                PeriodicWaveLarge pwl = new PeriodicWaveLarge((byte)pChannel.ChannelInfo.ChannelType, pChannel.ChannelInfo.MinOfRange, pChannel.ChannelInfo.MaxOfRange, pChannel.ChannelInfo.PeriodInMilliseconds);
                if(!versionLargePeriodicWavelets(pChannel, pwl))
                {
                    return false;
                }
                versionedPChannel = pwl;
            }
            return true;
        }

        /// <summary>
        /// Copies each periodic wavelet into a row of samples cast to sbyte, and stores the row's
        /// converted start time in starts at the same index. The two arrays therefore stay aligned
        /// in WaveLets.Values enumeration order. A null wavelet returns false before pws is
        /// touched, because both arrays are assigned only after the loop.
        /// </summary>
        static private bool versionSmallPeriodicWavelets(PeriodicChannel pChannel, PeriodicWaveSmall pws)
        {
            // Both arrays are sized from WaveLets.Values.Count, and i advances once per wavelet,
            // so every row is filled when the loop completes.
            UInt32[] starts = new UInt32[pChannel.WaveLets.Values.Count];
            sbyte[][] waveLets = new sbyte[pChannel.WaveLets.Values.Count][];
            int i = 0;
            foreach(PeriodicWavelet pWL in pChannel.WaveLets.Values)
            {
                if(pWL == null)
                {
                    return false;
                }
                waveLets[i] = new sbyte[pWL.PeriodicData.Count];
                for(int j = 0; j < pWL.PeriodicData.Count; j++)
                {
                    waveLets[i][j] = (sbyte)pWL.PeriodicData[j];
                }
                // Conversions.DateTimeToCtimeStructure turns the wavelet's start into the UInt32
                // kept for that row.
                starts[i] = Conversions.DateTimeToCtimeStructure(pWL.Start);
                ++i;
            }
            pws.Starts = starts;
            pws.Wavelets = waveLets;
            return true;
        }

        /// <summary>
        /// Same row-and-start layout as the small case, but with short samples, used for spans
        /// under 65536.
        /// </summary>
        static private bool versionMediumPeriodicWavelets(PeriodicChannel pChannel, PeriodicWaveMedium pwm)
        {
            UInt32[] starts = new UInt32[pChannel.WaveLets.Values.Count];
            short[][] waveLets = new short[pChannel.WaveLets.Values.Count][];
            int i = 0;
            foreach(PeriodicWavelet pWL in pChannel.WaveLets.Values)
            {
                if(pWL == null)
                {
                    return false;
                }
                waveLets[i] = new short[pWL.PeriodicData.Count];
                for(int j = 0; j < pWL.PeriodicData.Count; j++)
                {
                    waveLets[i][j] = (short)pWL.PeriodicData[j];
                }
                starts[i] = Conversions.DateTimeToCtimeStructure(pWL.Start);
                ++i;
            }
            pwm.Starts = starts;
            pwm.Wavelets = waveLets;
            return true;
        }

        /// <summary>
        /// Same layout again with Int32 samples, used for spans under 2^32.
        /// </summary>
        static private bool versionLargePeriodicWavelets(PeriodicChannel pChannel, PeriodicWaveLarge pwl)
        {
            UInt32[] starts = new UInt32[pChannel.WaveLets.Values.Count];
            Int32[][] waveLets = new int[pChannel.WaveLets.Values.Count][];
            int i = 0;
            foreach(PeriodicWavelet pWL in pChannel.WaveLets.Values)
            {
                if(pWL == null)
                {
                    return false;
                }
                waveLets[i] = new Int32[pWL.PeriodicData.Count];
                for(int j = 0; j < pWL.PeriodicData.Count; j++)
                {
                    waveLets[i][j] = (Int32)pWL.PeriodicData[j];
                }
                starts[i] = Conversions.DateTimeToCtimeStructure(pWL.Start);
                ++i;
            }
            pwl.Starts = starts;
            pwl.Wavelets = waveLets;
            return true;
        }

        #endregion

        #region compressed

        /// <summary>
        /// Mirrors versionPeriodicChannel for compressed channels, choosing small, medium or large
        /// by MaxOfRange minus MinOfRange with the same 256, 65536 and 2^32 thresholds. Compressed
        /// waves are built without a period argument. Returns false for a null channel or
        /// ChannelInfo, or when the wavelet copy fails.
        /// </summary>
        static private bool versionCompressedChannel(CompressedChannel cChannel, out Wave versionedCChannel)
        {
            versionedCChannel = null;
            if(cChannel == null || cChannel.ChannelInfo == null)
            {
                return false;
            }
            long diff = cChannel.ChannelInfo.MaxOfRange - cChannel.ChannelInfo.MinOfRange;
            if(diff < Math.Pow(2,8)) // 8-bits
            {
                CompressedWaveSmall cws = new CompressedWaveSmall((byte)cChannel.ChannelInfo.ChannelType, System.Convert.ToInt32(cChannel.ChannelInfo.MinOfRange), Convert.ToInt32(cChannel.ChannelInfo.MaxOfRange));
                if(!versionSmallCompressedWavelets(cChannel, cws))
                {
                    return false;
                }
                versionedCChannel = cws;
            }
            else if(diff < Math.Pow(2,16)) // 16-bits
            {
                CompressedWaveMedium cwm = new CompressedWaveMedium((byte)cChannel.ChannelInfo.ChannelType, System.Convert.ToInt32(cChannel.ChannelInfo.MinOfRange), Convert.ToInt32(cChannel.ChannelInfo.MaxOfRange));
                if(!versionMediumCompressedWavelets(cChannel, cwm))
                {
                    return false;
                }
                versionedCChannel = cwm;
            }
            else if(diff < Math.Pow(2,32)) // 32-bits
            {
                CompressedWaveLarge cwl = new CompressedWaveLarge((byte)cChannel.ChannelInfo.ChannelType, (Int32)cChannel.ChannelInfo.MinOfRange, (Int32)cChannel.ChannelInfo.MaxOfRange);
                if(!versionLargeCompressedWavelets(cChannel, cwl))
                {
                    return false;
                }
                versionedCChannel = cwl;
            }
            return true;
        }

        /// <summary>
        /// Builds three parallel arrays indexed in WaveLets.Values order, holding the start time,
        /// one sbyte value and the duration of each compressed wavelet. Each compressed wavelet
        /// contributes a single value, so there is no inner sample loop as in the periodic case. A
        /// null wavelet returns false and leaves cws unchanged.
        /// </summary>
        static private bool versionSmallCompressedWavelets(CompressedChannel cChannel, CompressedWaveSmall cws)
        {
            UInt32[] starts = new UInt32[cChannel.WaveLets.Values.Count];
            sbyte[] values = new sbyte[cChannel.WaveLets.Values.Count];
            UInt32[] durations = new UInt32[cChannel.WaveLets.Values.Count];
            int i = 0;
            foreach(CompressedWavelet cWL in cChannel.WaveLets.Values)
            {
                if(cWL == null)
                {
                    return false;
                }
                values[i] = (sbyte)cWL.Value;
                starts[i] = Conversions.DateTimeToCtimeStructure(cWL.Start);
                // Duration is stored in whole seconds, and the cast drops the fraction, so 90.7
                // seconds is stored as 90.
                durations[i] = (UInt32)cWL.Duration.TotalSeconds;
                ++i;
            }
            cws.Starts = starts;
            cws.Durations = durations;
            cws.Values = values;
            return true;
        }

        /// <summary>
        /// Same parallel-array copy as the small compressed case, with short values.
        /// </summary>
        static private bool versionMediumCompressedWavelets(CompressedChannel cChannel, CompressedWaveMedium cwm)
        {
            UInt32[] starts = new UInt32[cChannel.WaveLets.Values.Count];
            short[] values = new short[cChannel.WaveLets.Values.Count];
            UInt32[] durations = new UInt32[cChannel.WaveLets.Values.Count];
            int i = 0;
            foreach(CompressedWavelet cWL in cChannel.WaveLets.Values)
            {
                if(cWL == null)
                {
                    return false;
                }
                values[i] = (short)cWL.Value;
                starts[i] = Conversions.DateTimeToCtimeStructure(cWL.Start);
                durations[i] = (UInt32)cWL.Duration.TotalSeconds;
                ++i;
            }
            cwm.Starts = starts;
            cwm.Durations = durations;
            cwm.Values = values;
            return true;
        }

        /// <summary>
        /// Same parallel-array copy with Int32 values, used for spans under 2^32.
        /// </summary>
        static private bool versionLargeCompressedWavelets(CompressedChannel cChannel, CompressedWaveLarge cwl)
        {
            UInt32[] starts = new UInt32[cChannel.WaveLets.Values.Count];
            Int32[] values = new Int32[cChannel.WaveLets.Values.Count];
            UInt32[] durations = new UInt32[cChannel.WaveLets.Values.Count];
            int i = 0;
            foreach(CompressedWavelet cWL in cChannel.WaveLets.Values)
            {
                if(cWL == null)
                {
                    return false;
                }
                values[i] = (Int32)cWL.Value;
                starts[i] = Conversions.DateTimeToCtimeStructure(cWL.Start);
                durations[i] = (UInt32)cWL.Duration.TotalSeconds;
                ++i;
            }
            cwl.Starts = starts;
            cwl.Durations = durations;
            cwl.Values = values;
            return true;
        }
        #endregion

        #endregion

        #region sessions

        /// <summary>
        /// Versions every non-null session, in order, into a TherapySessions built for the given
        /// interaction type; null entries are skipped without failing. A null Sessions list fails
        /// the whole device data, while an empty list succeeds and still assigns an empty
        /// TherapySessions. The first session that fails stops the loop and leaves ptdV1.Sessions
        /// unassigned.
        /// </summary>
        static private bool versionCopySessions(PatientTherapyDeviceData ptd, PatientTherapyDeviceDataV1 ptdV1, Encore.DataContainers.InteractionTypes interactionType)
        {
            bool success = true;
            if(ptd.Sessions == null)
            {
                success = false;
            }
            else
            {
                TherapySessions sessions = new TherapySessions(interactionType);
                foreach(Zentevik.Obtedex.TherapyDataContainers.PTD.TherapySession curSession in ptd.Sessions)
                {
                    TherapySession versionedSession;
                    if(curSession != null)
                    {
                        if(versionSession(curSession, out versionedSession))
                        {
                            sessions.Add(versionedSession);
                        }
                        else
                        {
                            success = false;
                            break;
                        }
                    }
                }
                // Assigned only when every session succeeded, so callers never see a partial
                // collection.
                if(success)
                {
                    ptdV1.Sessions = sessions; 
                }
            }
            return success;
        }

        /// <summary>
        /// Copies the scalar session fields, converting the enum-typed ones through
        /// SerializationConversions. It then versions the nested parts in turn: statistics, event
        /// log, device specific data and patient connections. Any nested failure returns false with
        /// versionedSession still null, and a null input also returns false.
        /// </summary>
        static private bool versionSession(Zentevik.Obtedex.TherapyDataContainers.PTD.TherapySession session, out TherapySession versionedSession)
        {
            bool success = true;
            versionedSession = null;
            if(session == null)
            {
                success = false;
            }
            else
            {
                TherapySession versioned = new TherapySession(session.SessionStartTime);
                versioned.SessionID = session.SessionID;
                versioned.Duration = session.Duration;
                versioned.LastEventRelativeTime = session.LastEventRelativeTime;
                versioned.StopCondition = SerializationConversions.ConvertSessionStopConditions(session.StopCondition);
                versioned.StartCondition = SerializationConversions.ConvertSessionStartConditions(session.StartCondition);
                versioned.TherapyMode = SerializationConversions.ConvertTherapyModes(session.TherapyMode);
                versioned.HasPeriodicData = session.HasPeriodicData;

                // Statistics are always attached, even when the session has neither a summary nor
                // a histogram, because versionSessionStatistics returns an empty
                // SessionStatisticData for any non-null session.
                SessionStatisticData versionedSessionStatisticData;
                if(!versionSessionStatistics(session, out versionedSessionStatisticData))
                {
                    return false;
                }
                versioned.SessionStatistics = versionedSessionStatisticData;

                // A null or empty event log leaves versioned.EventLog unset rather than assigning
                // an empty list.
                if(session.EventLog != null && session.EventLog.Count > 0)
                {
                    List<DeviceEvent> deviceEventLog;
                    if(!versionEventLog(session.EventLog, out deviceEventLog))
                    {
                        return false;
                    }
                    versioned.EventLog = deviceEventLog;
                }

                DeviceSpecificTherapyData deviceSpecificData = null;
                // Null source data skips the call and stores null. A device type that
                // versionDeviceSpecificData does not recognise returns false and fails the
                // session.
                if(session.DeviceSpecificTherapySessionData != null && !versionDeviceSpecificData(session.DeviceSpecificTherapySessionData, out deviceSpecificData))
                {
                    return false;
                }
                versioned.DeviceSpecificTherapySessionData = deviceSpecificData;

                List<PatientConnection> patConns = null;
                // Patient connections are copied only when the list is present and non-empty;
                // otherwise the property is left unset.
                if(session.PatientConnections != null && session.PatientConnections.Count > 0)
                {
                    if(!versionPatientConnections(session.PatientConnections, out patConns))
                    {
                        return false;
                    }
                    versioned.PatientConnections = patConns;
                }
                versionedSession = versioned;
            }
            return success;
        }

        /// <summary>
        /// Creates a new PatientConnection from each source connection's start and duration,
        /// keeping list order. It has no failing path and always returns true. A null entry in the
        /// list would throw when its fields are read, and the catch in ApplyVersioning would handle
        /// it.
        /// </summary>
        static private bool versionPatientConnections(List<Zentevik.Obtedex.TherapyDataContainers.PTD.PatientConnection> patientConns, out List<PatientConnection> versionedPatientConns)
        {
            bool success = true;
            versionedPatientConns = null;

            List<PatientConnection> versioned = new List<PatientConnection>();
            foreach(Zentevik.Obtedex.TherapyDataContainers.PTD.PatientConnection conn in patientConns)
            {
                versioned.Add(new PatientConnection(conn.ConnectionStart, conn.ConnectionDuration));
            }

            versionedPatientConns = versioned;
            return success;
        }

        #region device specific

        /// <summary>
        /// Maps device specific data by runtime type. Q50SeriesTherapyData is copied field by field
        /// into a QSeriesTherapyData, with the pressure point logging mechanism converted to the V1
        /// enum. Any type not tested here, or a null argument, returns false, which fails the whole
        /// session.
        /// </summary>
        static private bool versionDeviceSpecificData(Zentevik.Obtedex.TherapyDataContainers.PTD.DeviceSpecificTherapyData deviceSpecificData, out DeviceSpecificTherapyData versionedDeviceSpecificData)
        {
            bool success = false;
            versionedDeviceSpecificData = null;
            if(deviceSpecificData != null)
            {
                if(deviceSpecificData is Q50SeriesTherapyData)
                {
                    Q50SeriesTherapyData q50SeriesData = deviceSpecificData as Q50SeriesTherapyData;
                    QSeriesTherapyData qSeriesTD = new QSeriesTherapyData();

                    qSeriesTD.DeviceDetectsRERAs = q50SeriesData.DeviceDetectsRERAs;
                    qSeriesTD.DeviceDifferentiatesObstructedAndClearAirwayApneas = q50SeriesData.DeviceDifferentiatesObstructedAndClearAirwayApneas;
                    qSeriesTD.FlowSensorErrorAtSessionStart = q50SeriesData.FlowSensorErrorAtSessionStart;
                    qSeriesTD.NumberOfRampActivations = q50SeriesData.NumberOfRampActivations;
                    qSeriesTD.PressurePointLoggingMechanism = SerializationConversions.ConvertPressurePointLoggingMechanismType(q50SeriesData.PressurePointLoggingMechanism);
                    
                    versionedDeviceSpecificData = qSeriesTD;
                    success = true;
                }
                else if(deviceSpecificData is YodaTherapyData)
                {
                    //YodaTherapyData temporarily not supported
                    success = true;
                }
                else if(deviceSpecificData is AutoSV4TherapyData)
                {
                    //AutoSV4TherapyData temporarily not supported
                    success = true;
                }
            }
            return success;
        }

        #endregion

        #region eventlog

        /// <summary>
        /// Converts each event according to its EventType category. The event is cast to the
        /// concrete class for that category, and a matching V1 event is built from the converted
        /// type enum, the relative time and the category's own payload. A category with no case
        /// returns false immediately, discarding everything converted so far. A null list returns
        /// false; an empty list succeeds with an empty result.
        /// </summary>
        static private bool versionEventLog(List<Zentevik.Obtedex.TherapyDataContainers.PTD.Events.DeviceEvent> eventLog, out List<DeviceEvent> versionedEventLog)
        {
            bool success = false;
            versionedEventLog = null;
            if(eventLog != null)
            {
                List<DeviceEvent> versioned = new List<DeviceEvent>();
                DeviceEvent safeEvent;
                foreach(Zentevik.Obtedex.TherapyDataContainers.PTD.Events.DeviceEvent _event in eventLog)
                {
                    // Each case's cast relies on EventType matching the object's class. A mismatch
                    // throws InvalidCastException, which ends versioning through the catch in
                    // ApplyVersioning.
                    switch(_event.EventType)
                    {
                        case Zentevik.Obtedex.TherapyDataContainers.PTD.DeviceEventCategory.PressureChange:
                            Zentevik.Obtedex.TherapyDataContainers.PTD.Events.PressureChangeEvent pChangeEvent = (Zentevik.Obtedex.TherapyDataContainers.PTD.Events.PressureChangeEvent)_event;
                            safeEvent = new PressureChangeEvent(SerializationConversions.ConvertPressureChangeEventType(pChangeEvent.Type), pChangeEvent.EventRelativeTime, pChangeEvent.Pressure);
                            versioned.Add(safeEvent);
                            break;
                        case Zentevik.Obtedex.TherapyDataContainers.PTD.DeviceEventCategory.PressurePoint:
                            Zentevik.Obtedex.TherapyDataContainers.PTD.Events.PressurePointEvent ppEvent = (Zentevik.Obtedex.TherapyDataContainers.PTD.Events.PressurePointEvent)_event;
                            safeEvent = new PressurePointEvent(SerializationConversions.ConvertPressurePointEventType(ppEvent.Type), ppEvent.EventRelativeTime, ppEvent.Pressure, SerializationConversions.ConvertEventLocationWithinSession(ppEvent.LocationLogged));
                            versioned.Add(safeEvent);
                            break;
                        case Zentevik.Obtedex.TherapyDataContainers.PTD.DeviceEventCategory.SettingsChange:
                            Zentevik.Obtedex.TherapyDataContainers.PTD.Events.SettingsChangeEvent settingsChangeEvent = (Zentevik.Obtedex.TherapyDataContainers.PTD.Events.SettingsChangeEvent)_event;
                            safeEvent = new SettingsChangeEvent(SerializationConversions.ConvertSettingChangeEventType(settingsChangeEvent.Type), settingsChangeEvent.EventRelativeTime, settingsChangeEvent.Value);
                            versioned.Add(safeEvent);
                            break;
                        case Zentevik.Obtedex.TherapyDataContainers.PTD.DeviceEventCategory.StateChange:
                            Zentevik.Obtedex.TherapyDataContainers.PTD.Events.StateChangeEvent stateChangeEvent = (Zentevik.Obtedex.TherapyDataContainers.PTD.Events.StateChangeEvent)_event;
                            safeEvent = new StateChangeEvent(SerializationConversions.ConvertStateChangeEventType(stateChangeEvent.Type), stateChangeEvent.EventRelativeTime);
                            versioned.Add(safeEvent);
                            break;
                        case Zentevik.Obtedex.TherapyDataContainers.PTD.DeviceEventCategory.Therapy:
                            Zentevik.Obtedex.TherapyDataContainers.PTD.Events.TherapyEvent tevt = (Zentevik.Obtedex.TherapyDataContainers.PTD.Events.TherapyEvent)_event;
                            safeEvent = new TherapyEvent(SerializationConversions.ConvertTherapyEventType(tevt.Type), tevt.EventRelativeTime, tevt.Value);
                            versioned.Add(safeEvent);
                            break;
                        case Zentevik.Obtedex.TherapyDataContainers.PTD.DeviceEventCategory.DurationBasedTherapy:
                            Zentevik.Obtedex.TherapyDataContainers.PTD.Events.DurationBasedTherapyEvent dbtEvt = (Zentevik.Obtedex.TherapyDataContainers.PTD.Events.DurationBasedTherapyEvent)_event;
                            safeEvent = new DurationBasedTherapyEvent(SerializationConversions.ConvertDurationBasedTherapyEventType(dbtEvt.Type), dbtEvt.EventRelativeTime, dbtEvt.Duration);
                            // Value is set after construction because this constructor call passes
                            // only type, relative time and duration.
                            safeEvent.Value = dbtEvt.Value;
                            versioned.Add(safeEvent);
                            break;
                        case Zentevik.Obtedex.TherapyDataContainers.PTD.DeviceEventCategory.Flow:
                            Zentevik.Obtedex.TherapyDataContainers.PTD.Events.FlowEvent flowEvt = (Zentevik.Obtedex.TherapyDataContainers.PTD.Events.FlowEvent)_event;
                            safeEvent = new FlowEvent(SerializationConversions.ConvertFlowEventType(flowEvt.Type), flowEvt.EventRelativeTime, flowEvt.Value);
                            versioned.Add(safeEvent);
                            break;
                        case Zentevik.Obtedex.TherapyDataContainers.PTD.DeviceEventCategory.SleepLinkOximetry:
                            Zentevik.Obtedex.TherapyDataContainers.PTD.Events.SleepLinkOximetryEvent sloEvt = (Zentevik.Obtedex.TherapyDataContainers.PTD.Events.SleepLinkOximetryEvent)_event;
                            safeEvent = new SleepLinkOximetryEvent(SerializationConversions.ConvertSleepLinkOximetryEventTypes(sloEvt.Type), sloEvt.EventRelativeTime, sloEvt.Value);
                            versioned.Add(safeEvent);
                            break;
                        default:
                            //Anything currently not handled will fail the versioning step.
                            return false;
                    }
                    // Reached for every handled case, so this also overwrites the duration passed
                    // to the DurationBasedTherapyEvent constructor with _event.Duration.
                    safeEvent.Duration = _event.Duration; //Duration not set through versioned event's constructor so using common event property instead
                }
                versionedEventLog = versioned;
                success = true;
            }
            return success;
        }

        #endregion

        #region statistics

        /// <summary>
        /// Wraps the optional summary and histogram into one SessionStatisticData. Either part may
        /// be absent, in which case it stays null in the result; only a conversion that reports
        /// failure returns false. A null session returns false.
        /// </summary>
        static private bool versionSessionStatistics(Zentevik.Obtedex.TherapyDataContainers.PTD.TherapySession session, out SessionStatisticData versionedSD)
        {
            bool success = false;
            versionedSD = null;

            if(session != null)
            {
                SessionSummary versionedSummary = null;
                if(session.TherapyDeviceSummary != null && !versionSessionSummary(session.TherapyDeviceSummary, out versionedSummary))
                {
                    return false;
                }

                SessionHistogram versionedHistogram = null;
                if(session.PressureHistogram != null && !versionSessionHistogram(session.PressureHistogram, out versionedHistogram))
                {
                    return false;
                }

                versionedSD = new SessionStatisticData();
                versionedSD.Summary = versionedSummary;
                versionedSD.Histogram = versionedHistogram;
                success = true;
            }
            return success;
        }

        /// <summary>
        /// Builds a SessionSummary of the converted summary type, then walks every value of the
        /// source StatisticType enum and drains the statistics enumerator the summary returns for
        /// that value. Each statistic is rebuilt as the matching V1 statistic and added in enum
        /// order, then in enumerator order within each type. Converted types other than TimeAt,
        /// MinMaxAvgPct and Counter are skipped without failing.
        /// </summary>
        private static bool versionSessionSummary(Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics.SessionSummary.TherapyDeviceSummary completeSummary, out SessionSummary versionedSummary)
        {
            bool success = false;
            versionedSummary = null;
            if(completeSummary != null)
            {
                SessionSummary summary = new SessionSummary(SerializationConversions.ConvertSessionSummaryTypes(completeSummary.SessionSummaryType()));
                foreach(Zentevik.Obtedex.TherapyDataContainers.PTD.StatisticType statType in System.Enum.GetValues(typeof(Zentevik.Obtedex.TherapyDataContainers.PTD.StatisticType)))
                {
                    System.Collections.IEnumerator it = completeSummary.GetStatisticsEnumerator(statType);
                    while(it.MoveNext())
                    {
                        Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics.StatisticData stat = (Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics.StatisticData)it.Current;
                        // The switch uses each statistic's own converted Type, not the loop's
                        // statType. The cast in each case relies on that type matching the
                        // statistic's class.
                        switch(SerializationConversions.ConvertStatisticType(stat.Type))
                        {
                            case Encore.PTD.DataContainers.StatisticType.TimeAt:
                                Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics.TimeAtStatistic timeAtStat = (Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics.TimeAtStatistic)stat;
                                TimeAtStatistic timeAt = new TimeAtStatistic(SerializationConversions.ConvertTimeAtTypes(timeAtStat.TimeAtType), timeAtStat.StatValue);
                                summary.Add(timeAt);
                                break;
                            case Encore.PTD.DataContainers.StatisticType.MinMaxAvgPct:
                                Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics.MinMaxAvgPctStatistic mmapStat = (Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics.MinMaxAvgPctStatistic)stat;
                                MinMaxAvgPctStatistic mmap = new MinMaxAvgPctStatistic(SerializationConversions.ConvertMMAPTypes(mmapStat.MMAPType), mmapStat.StatValue);
                                summary.Add(mmap);
                                break;
                            case Encore.PTD.DataContainers.StatisticType.Counter:
                                Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics.CounterStatistic counterStat = (Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics.CounterStatistic)stat;
                                CounterStatistic counter = new CounterStatistic(SerializationConversions.ConvertCounterTypes(counterStat.CounterType), counterStat.StatValue);
                                summary.Add(counter);
                                break;
                        }
                    }
                }
                versionedSummary = summary;
                success = true;
            }
            return success;
        }

        /// <summary>
        /// Copies the pressure histogram level by level. Each HistogramCountersAtPressure keeps its
        /// pressure and converted pressure type, and receives a V1 copy of every counter statistic
        /// it contains. Order is kept at both levels. A null histogram returns false.
        /// </summary>
        private static bool versionSessionHistogram(Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics.Histogram.PressureHistogram sessionHistogram, out SessionHistogram versionedHistogram)
        {
            bool success = false;
            versionedHistogram = null;
            if(sessionHistogram != null)
            {
                SessionHistogram hist = new SessionHistogram(sessionHistogram.HistogramStartTime);
                foreach(Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics.Histogram.HistogramCountersAtPressure counterAtPressure in sessionHistogram)
                {
                    HistogramCountersAtPressure tmp = new HistogramCountersAtPressure(counterAtPressure.Pressure, SerializationConversions.ConvertPressureType(counterAtPressure.HistogramPressureType));
                    foreach(Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics.HistogramCounterStatistic hcs in counterAtPressure)
                    {
                        HistogramCounterStatistic hcsv1 = new HistogramCounterStatistic(SerializationConversions.ConvertHistogramCounterTypes(hcs.CounterType), hcs.StatValue);
                        tmp.Add(hcsv1);
                    }
                    hist.Add(tmp);
                }
                versionedHistogram = hist;
                success = true;
            }
            return success;
        }

        #endregion

        #endregion

        #endregion
    }
}
