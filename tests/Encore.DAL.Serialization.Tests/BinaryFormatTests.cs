/*
 * Checks that EncoreTypeSerializer loads format 3 records of each summarized kind. Each test
 * builds a container with the Summaries helpers, wraps it with Summaries.Record under a version
 * and a StoredTherapyDataTypes kind, loads it and compares the Summaries.Dump output. The last two
 * tests pass records whose kind or bytes do not match and expect a failure status with a null
 * result.
 */
using System;
using Xunit;
using Zentevik.Obtedex.TherapyDataContainers.Base;
using Zentevik.Obtedex.TherapyDataContainers.PSTD;
using Zentevik.Obtedex.TherapyDataContainers.Serialization;

namespace Encore.DAL.Serialization.Tests
{
    /// <summary>
    /// Format 3 and later: the record's bytes are a BinaryFormatter graph of the container itself.
    /// </summary>
    public class BinaryFormatTests
    {
        [Fact]
        public void SummarizedTherapyDataOfFormat3Loads()
        {
            PatientSummarizedTherapyData stored = Summaries.Data(true);

            // The loader must report Success and also return an equal graph, so a status check
            // alone would not catch lost fields.
            Assert.Equal(EncoreSerializationStatus.Success, EncoreTypeSerializer.DeSerializePSTD(Summaries.Record(3, StoredTherapyDataTypes.PatientSummarizedTherapyData, stored), out PatientSummarizedTherapyData loaded));
            Assert.Equal(Summaries.Dump(stored), Summaries.Dump(loaded));
        }

        [Fact]
        public void SummarizedDayOfFormat3Loads()
        {
            SummarizedDay stored = Summaries.Day(Summaries.Night, true);

            Assert.Equal(EncoreSerializationStatus.Success, EncoreTypeSerializer.DeSerializeDaySummarization(Summaries.Record(3, StoredTherapyDataTypes.SummarizedDay, stored), out SummarizedDay loaded));
            Assert.Equal(Summaries.Dump(stored), Summaries.Dump(loaded));
        }

        [Fact]
        public void SummarizedSessionOfFormat3Loads()
        {
            SummarizedSession stored = Summaries.Session(Summaries.Night.AddHours(22), true);

            Assert.Equal(EncoreSerializationStatus.Success, EncoreTypeSerializer.DeSerializeSessionSummarization(Summaries.Record(3, StoredTherapyDataTypes.SummarizedSession, stored), out SummarizedSession loaded));
            Assert.Equal(Summaries.Dump(stored), Summaries.Dump(loaded));
        }

        [Fact]
        public void HealthStatsOfFormat3Load()
        {
            HealthStats stored = new HealthStats(Summaries.Night);
            // The key is cast from 1, so the test does not depend on member names. Date and Stats
            // are compared directly because Dump is not used for this type.
            stored.Stats.Add((HealthNotificationStatistics)1, 12f);

            Assert.Equal(EncoreSerializationStatus.Success, EncoreTypeSerializer.DeSerializeHealthStats(Summaries.Record(3, StoredTherapyDataTypes.HealthStats, stored), out HealthStats loaded));
            Assert.Equal(stored.Date, loaded.Date);
            Assert.Equal(stored.Stats, loaded.Stats);
        }

        [Fact]
        public void ARecordOfAnotherKindIsRefused()
        {
            // This is a well-formed SummarizedDay record, so the session and PSTD loaders must
            // refuse it with Failure_BadInputType.
            ImEncoreVersioned day = Summaries.Record(3, StoredTherapyDataTypes.SummarizedDay, Summaries.Day(Summaries.Night, true));

            Assert.Equal(EncoreSerializationStatus.Failure_BadInputType, EncoreTypeSerializer.DeSerializeSessionSummarization(day, out SummarizedSession session));
            Assert.Equal(EncoreSerializationStatus.Failure_BadInputType, EncoreTypeSerializer.DeSerializePSTD(day, out PatientSummarizedTherapyData pstd));
            // On failure the out values must be null, not a partly built container.
            Assert.Null(session);
            Assert.Null(pstd);
        }

        [Fact]
        public void BytesThatAreNotTheContainerAreRefused()
        {
            // All three records carry the right kind. The empty byte array fails as bad input
            // data, and three bytes that form no graph fail as Failure_Serializing.
            ImEncoreVersioned noBytes = new ImEncoreVersioned { Version = 3, VersionedType = StoredTherapyDataTypes.SummarizedDay, SerializedData = new byte[0] };
            ImEncoreVersioned noGraph = new ImEncoreVersioned { Version = 3, VersionedType = StoredTherapyDataTypes.SummarizedDay, SerializedData = new byte[] { 1, 2, 3 } };
            // A valid SummarizedSession graph labelled SummarizedDay passes the kind check, so the
            // failure comes from the type of the loaded object.
            ImEncoreVersioned otherGraph = Summaries.Record(3, StoredTherapyDataTypes.SummarizedDay, Summaries.Session(Summaries.Night, true));

            Assert.Equal(EncoreSerializationStatus.Failure_BadInputData, EncoreTypeSerializer.DeSerializeDaySummarization(noBytes, out SummarizedDay a));
            Assert.Equal(EncoreSerializationStatus.Failure_Serializing, EncoreTypeSerializer.DeSerializeDaySummarization(noGraph, out SummarizedDay b));
            Assert.Equal(EncoreSerializationStatus.Failure_Serializing, EncoreTypeSerializer.DeSerializeDaySummarization(otherGraph, out SummarizedDay c));
            Assert.True(a == null && b == null && c == null);
        }
    }
}
