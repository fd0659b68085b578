using System;

namespace Zentevik.Obtedex.TherapyDataContainers.PSTD
{
    /// <summary>
    /// Whether a stored day was found twice; the numbers are the stored byte codes.
    /// </summary>
    [Serializable]
    public enum DuplicateDayType
    {
        None = 0,
        DuplicateDayDetected = 1
    }
}
