/*
 * Checks the health statistics record, format 1, through the public serializer. A stored map of
 * statistic to float must round-trip with its date. A byte array built by hand in the documented
 * layout must load to the expected map. The same bytes one byte short must fail. HandMade builds
 * the layout, and Record wraps the bytes as a version-1 health stats record so the reader can be
 * fed directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Zentevik.Obtedex.TherapyDataContainers.Base;
using Zentevik.Obtedex.TherapyDataContainers.PSTD;
using Zentevik.Obtedex.TherapyDataContainers.Serialization;

namespace Encore.DAL.Serialization.Tests
{
    /// <summary>
    /// Health statistics, format 1: date, count, map bytes and floats, in machine byte order.
    /// </summary>
    public class HealthStatsTests
    {
        /// <summary>
        /// A midnight value, so its seconds from the epoch are whole and the uint cast in HandMade
        /// loses nothing.
        /// </summary>
        private static readonly DateTime Date = new DateTime(2024, 5, 6);

        [Fact]
        public void StoredHealthStatsLoadBackEqualLessTheNegativeOnes()
        {
            HealthStats stored = new HealthStats(Date);
            stored.Stats.Add((HealthNotificationStatistics)0, 6.5f);
            // The negative value is not expected back. The last assertion filters out stored
            // values below zero, while the zero value must still survive.
            stored.Stats.Add((HealthNotificationStatistics)1, -1f);
            stored.Stats.Add((HealthNotificationStatistics)2, 0f);

            Assert.Equal(EncoreSerializationStatus.Success, EncoreTypeSerializer.Serialize(stored, out ImEncoreVersioned record));
            Assert.Equal(1, record.Version);
            Assert.Equal(StoredTherapyDataTypes.HealthStats, record.VersionedType);

            Assert.Equal(EncoreSerializationStatus.Success, EncoreTypeSerializer.DeSerializeHealthStats(record, out HealthStats loaded));
            Assert.Equal(Date, loaded.Date);
            Assert.Equal(stored.Stats.Where(s => s.Value >= 0), loaded.Stats);
        }

        [Fact]
        public void AHandMadeTwentyByteRecordLoads()
        {
            byte[] bytes = HandMade();
            // 4 date bytes + 1 count byte + 3 key bytes + 3 floats of 4 bytes each = 20.
            Assert.Equal(20, bytes.Length);

            Assert.Equal(EncoreSerializationStatus.Success, EncoreTypeSerializer.DeSerializeHealthStats(Record(bytes), out HealthStats loaded));
            Assert.Equal(Date, loaded.Date);
            Assert.Equal(new Dictionary<HealthNotificationStatistics, float>
            {
                { (HealthNotificationStatistics)0, 6.5f },
                { (HealthNotificationStatistics)1, 12f },
                { (HealthNotificationStatistics)2, 3.25f }
            }, loaded.Stats);
        }

        [Fact]
        public void ARecordCutShortIsFailureSerializing()
        {
            byte[] bytes = HandMade();

            // Dropping the last byte leaves the third float with 3 of its 4 bytes; the reader must
            // report Failure_Serializing and leave its output null.
            Assert.Equal(EncoreSerializationStatus.Failure_Serializing, EncoreTypeSerializer.DeSerializeHealthStats(Record(bytes.Take(bytes.Length - 1).ToArray()), out HealthStats loaded));
            Assert.Null(loaded);
        }

        private static byte[] HandMade()
        {
            List<byte> bytes = new List<byte>();
            // Seconds since the Unix epoch as an unsigned 32-bit count, written in machine byte
            // order by BitConverter.
            bytes.AddRange(BitConverter.GetBytes((uint)(Date - new DateTime(1970, 1, 1)).TotalSeconds));
            // The count byte comes first, then one key byte per entry, then one float per entry in
            // the same key order.
            bytes.Add(3);
            bytes.AddRange(new byte[] { 0, 1, 2 });
            bytes.AddRange(BitConverter.GetBytes(6.5f));
            bytes.AddRange(BitConverter.GetBytes(12f));
            bytes.AddRange(BitConverter.GetBytes(3.25f));
            return bytes.ToArray();
        }

        private static ImEncoreVersioned Record(byte[] bytes)
        {
            return new ImEncoreVersioned { Version = 1, VersionedType = StoredTherapyDataTypes.HealthStats, SerializedData = bytes };
        }
    }
}
