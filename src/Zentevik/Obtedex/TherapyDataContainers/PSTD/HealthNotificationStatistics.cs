using System;

namespace Zentevik.Obtedex.TherapyDataContainers.PSTD
{
    /// <summary>
    /// Health notification statistics, by the byte code they are stored under. The code defines no
    /// names for them; a caller casts the stored code.
    /// </summary>
    [Serializable]
    public enum HealthNotificationStatistics : byte
    {
    }
}
