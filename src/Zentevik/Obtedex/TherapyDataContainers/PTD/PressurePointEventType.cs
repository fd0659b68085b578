using System;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD
{
    /// <summary>
    /// Container-side counterpart of the device-format enum of the same name; numbered as that enum.
    /// </summary>
    [Serializable]
    public enum PressurePointEventType
    {
        CPAP = 0,
        IPAP = 1,
        EPAP = 2,
        MaxAttainedIPAP = 3,
        MinAttainedIPAP = 4,
        AdaptiveThresholdPressure = 5,
        Invalid = 255
    }
}
