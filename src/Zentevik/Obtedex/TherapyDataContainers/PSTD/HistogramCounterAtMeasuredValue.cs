using System;

namespace Zentevik.Obtedex.TherapyDataContainers.PSTD
{
    /// <summary>
    /// Kinds of histogram counter a summarized day or session holds, by the byte code they are
    /// stored under. The code defines no names for them; a caller casts the stored code.
    /// </summary>
    [Serializable]
    public enum HistogramCounterAtMeasuredValue : byte
    {
    }
}
