using System;

namespace Zentevik.Obtedex.TherapyDataContainers.PSTD
{
    /// <summary>
    /// Health notification statistics; the numbers are the stored byte codes.
    /// </summary>
    [Serializable]
    public enum HealthNotificationStatistics
    {
        UsageHours = 0,
        LeakPercent = 1,
        ApneaHypopneaIndex = 2
    }
}
