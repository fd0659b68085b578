using System;

namespace Zentevik.Obtedex.TherapyDataContainers.PSTD
{
    /// <summary>
    /// What a histogram counts at each measured value; the numbers are the stored byte codes.
    /// </summary>
    [Serializable]
    public enum HistogramCounterAtMeasuredValue
    {
        SecondsAtMeasuredValue = 0,
        ApneaCount = 1,
        HypopneaCount = 2
    }
}
