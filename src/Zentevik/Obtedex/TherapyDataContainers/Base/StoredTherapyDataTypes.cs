using System;

namespace Zentevik.Obtedex.TherapyDataContainers.Base
{
    /// <summary>
    /// Kind of data a stored record holds. The numbers are persisted with every record, so they
    /// follow the stored kinds of the data layer and must not change.
    /// </summary>
    [Serializable]
    public enum StoredTherapyDataTypes
    {
        None = 0,
        PatientSummarizedTherapyData = 1,
        PatientTherapyDeviceData = 2,
        PeriodicChannels = 3,
        SummarizedDay = 4,
        SummarizedSession = 5,
        PeriodicSmall = 9,
        PeriodicMedium = 10,
        PeriodicLarge = 11,
        HealthStats = 12
    }
}
