using System;

namespace Zentevik.Obtedex.TherapyDataContainers.PSTD
{
    /// <summary>
    /// Kinds of event a summarized day or session holds; the numbers are the stored byte codes.
    /// </summary>
    [Serializable]
    public enum SessionEvents
    {
        Apnea = 0,
        Hypopnea = 1,
        Snore = 2
    }
}
