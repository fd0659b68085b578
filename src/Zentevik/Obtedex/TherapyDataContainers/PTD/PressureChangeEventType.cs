using System;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD
{
    /// <summary>
    /// Container-side counterpart of the device-format enum of the same name; numbered as that enum.
    /// </summary>
    [Serializable]
    public enum PressureChangeEventType
    {
        CPAP = 0,
        SplitNightDelay = 1,
        IPAP = 2,
        EPAP = 3,
        AveragePressure = 4,
        Invalid = 255
    }
}
