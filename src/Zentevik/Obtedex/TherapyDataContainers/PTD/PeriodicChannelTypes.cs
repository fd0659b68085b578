using System;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD
{
    /// <summary>
    /// Kind of signal a waveform channel carries; stored as a byte code.
    /// </summary>
    [Serializable]
    public enum PeriodicChannelTypes
    {
        FLOW = 0
    }
}
