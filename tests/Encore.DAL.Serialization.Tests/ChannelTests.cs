/*
 * Round-trips periodic channels through EncoreTypeSerializer and loads hand-built PTDv1 channel
 * sets, comparing each channel by its one-line text from Describe. A periodic channel is written
 * as a record whose kind names its width. A set is wrapped by Stored as a version 1
 * BinaryFormatter graph and loaded into a list of Channel objects. DownloadTests also uses
 * Describe.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using Xunit;
using Zentevik.Obtedex.TherapyDataContainers.Base;
using Zentevik.Obtedex.TherapyDataContainers.PTD;
using Zentevik.Obtedex.TherapyDataContainers.PTD.Periodic;
using Zentevik.Obtedex.TherapyDataContainers.Serialization;

namespace Encore.DAL.Serialization.Tests
{
    public class ChannelTests
    {
        private static readonly DateTime Night = new DateTime(2024, 5, 6, 22, 15, 0);

        [Theory]
        [InlineData(0L, 200L, StoredTherapyDataTypes.PeriodicSmall)]
        [InlineData(-1000L, 1000L, StoredTherapyDataTypes.PeriodicMedium)]
        [InlineData(0L, 100000L, StoredTherapyDataTypes.PeriodicLarge)]
        public void APeriodicChannelOfEachWidthComesBack(long min, long max, StoredTherapyDataTypes width)
        {
            PeriodicChannel channel = new PeriodicChannel(new PeriodicChannelInfo(40, PeriodicChannelTypes.FLOW, min, max));
            // The first wavelet holds the range ends and their midpoint, computed in long
            // arithmetic: 0 and 200 give 0, 100, 200, and -1000 and 1000 give -1000, 0, 1000. The
            // second wavelet holds one below the top.
            channel.Add(new PeriodicWavelet(Night, new List<float> { min, (min + max) / 2, max }));
            channel.Add(new PeriodicWavelet(Night.AddMinutes(1), new List<float> { max - 1 }));

            Assert.Equal(EncoreSerializationStatus.Success, EncoreTypeSerializer.Serialize(3u, channel, out ImEncoreVersioned stored));
            // The record kind follows from the range: 0..200 is stored as PeriodicSmall,
            // -1000..1000 as PeriodicMedium and 0..100000 as PeriodicLarge.
            Assert.Equal(width, stored.VersionedType);
            Assert.Equal(EncoreSerializationStatus.Success, EncoreTypeSerializer.DeSerializeChannel(stored, out Channel loaded));

            Assert.Equal(Describe(channel), Describe(loaded));
        }

        [Fact]
        public void AStoredChannelSetLoadsWithItsPeriodicAndCompressedChannels()
        {
            // Stored start times are whole seconds since the Unix epoch. The expected text below
            // shows this value read back as Night and this value plus 90 read back as 90 seconds
            // later.
            uint night = (uint)(Night - new DateTime(1970, 1, 1)).TotalSeconds;
            PTDv1.PeriodicWaveMedium periodic = new PTDv1.PeriodicWaveMedium(0, -1000, 1000, 40);
            periodic.Starts = new[] { night };
            periodic.Wavelets = new[] { new short[] { -5, 0, 999 } };
            PTDv1.CompressedWaveSmall compressed = new PTDv1.CompressedWaveSmall(0, 0, 255);
            compressed.Starts = new[] { night, night + 90 };
            compressed.Durations = new uint[] { 90, 30 };
            // The values are sbyte. The value -56 has the same bits as the byte 200, and the
            // channel, whose range is 0..255, reads it back as 200.
            compressed.Values = new sbyte[] { 40, -56 };
            PTDv1.Channels set = new PTDv1.Channels(3);
            set.PeriodicChannels = new PTDv1.PeriodicChannels();
            set.PeriodicChannels.PeriodicMediums = new[] { periodic };
            set.CompressedChannels = new PTDv1.CompressedChannels();
            set.CompressedChannels.CompressedSmalls = new[] { compressed };

            // The set is stored under the PeriodicChannels kind even though it also holds a
            // compressed channel, and DeSerializeChannels returns both channels.
            Assert.Equal(EncoreSerializationStatus.Success, EncoreTypeSerializer.DeSerializeChannels(Stored(set, StoredTherapyDataTypes.PeriodicChannels), out List<Channel> loaded));

            Assert.Equal(new[]
            {
                "periodic FLOW 40 -1000 1000: 2024-05-06T22:15:00.0000000 -5,0,999",
                "compressed FLOW 0 255: 2024-05-06T22:15:00.0000000 00:01:30 40; 2024-05-06T22:16:30.0000000 00:00:30 200"
            }, loaded.Select(Describe));
        }

        [Fact]
        public void AChannelRecordOfAnotherKindIsRefused()
        {
            PTDv1.Channels set = new PTDv1.Channels(3);
            // Each loader checks the record kind. DeSerializeChannels refuses a set labelled
            // PeriodicSmall, and DeSerializeChannel refuses a set with the right label.
            Assert.Equal(EncoreSerializationStatus.Failure_Deserializing, EncoreTypeSerializer.DeSerializeChannels(Stored(set, StoredTherapyDataTypes.PeriodicSmall), out List<Channel> channels));
            Assert.Null(channels);
            Assert.Equal(EncoreSerializationStatus.Failure_Deserializing, EncoreTypeSerializer.DeSerializeChannel(Stored(set, StoredTherapyDataTypes.PeriodicChannels), out Channel channel));
            Assert.Null(channel);

            // Only periodic channels are stored one by one.
            CompressedChannel compressed = new CompressedChannel(new CompressedChannelInfo(PeriodicChannelTypes.FLOW, 255, 0));
            compressed.Add(new CompressedWavelet(Night, TimeSpan.FromSeconds(90), 40));
            Assert.Equal(EncoreSerializationStatus.Failure_Serializing, EncoreTypeSerializer.Serialize(3u, compressed, out ImEncoreVersioned _));
        }

        /// <summary>
        /// Wraps any serializable record as a version 1 ImEncoreVersioned of the given kind. The
        /// kind is written as given, so it can disagree with the graph.
        /// </summary>
        private static ImEncoreVersioned Stored(object record, StoredTherapyDataTypes kind)
        {
            ImEncoreVersioned stored = new ImEncoreVersioned();
            stored.Version = 1;
            stored.VersionedType = kind;
            using (MemoryStream stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, record);
                stored.SerializedData = stream.ToArray();
            }
            return stored;
        }

        /// <summary>
        /// A channel on one line: its kind, its info and its wavelets in order.
        /// </summary>
        internal static string Describe(Channel channel)
        {
            // A periodic channel prints its type, its period in milliseconds and its range. Each
            // wavelet prints its start in round-trip format and its values joined by commas.
            PeriodicChannel periodic = channel as PeriodicChannel;
            if (periodic != null)
            {
                PeriodicChannelInfo info = periodic.ChannelInfo;
                return $"periodic {info.ChannelType} {info.PeriodInMilliseconds} {info.MinOfRange} {info.MaxOfRange}: "
                    + string.Join("; ", periodic.WaveLets.Values.Select(w => $"{w.Start:O} {string.Join(",", w.PeriodicData)}"));
            }
            // Any channel that is not periodic is cast to CompressedChannel, so any other kind
            // throws InvalidCastException. Each compressed wavelet prints its start, duration and
            // value.
            CompressedChannel compressed = (CompressedChannel)channel;
            return $"compressed {compressed.ChannelInfo.ChannelType} {compressed.ChannelInfo.MinOfRange} {compressed.ChannelInfo.MaxOfRange}: "
                + string.Join("; ", compressed.WaveLets.Values.Select(w => $"{w.Start:O} {w.Duration} {w.Value}"));
        }
    }
}
