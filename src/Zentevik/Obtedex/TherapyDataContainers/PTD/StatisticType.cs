using System;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD
{
    /// <summary>
    /// Container-side counterpart of the device-format enum of the same name; numbered as that enum.
    /// </summary>
    [Serializable]
    public enum StatisticType
    {
        MinMaxAvgPct = 0,
        Counter = 1,
        TimeAt = 2
    }
}
