namespace Zentevik.Obtedex.TherapyDataContainers.PSTD
{
    /// <summary>
    /// Kind of data a format-3-or-later record holds.
    /// </summary>
    public enum EncoreBinarySerializedTypes
    {
        PatientTherapyDeviceData,
        Channel,
        SummarizedDay,
        SummarizedSession,
        HealthStats,
        PatientSummarizedTherapyData
    }
}
