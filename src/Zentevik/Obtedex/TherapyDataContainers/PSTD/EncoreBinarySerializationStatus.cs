namespace Zentevik.Obtedex.TherapyDataContainers.PSTD
{
    /// <summary>
    /// Result of a read by EncoreBinarySerializer.
    /// </summary>
    public enum EncoreBinarySerializationStatus
    {
        Unknown,
        Success,
        Failure_SerializerVersionTooOld,
        Failure_Serializing,
        Failure_BadInputType,
        Failure_BadInputData
    }
}
