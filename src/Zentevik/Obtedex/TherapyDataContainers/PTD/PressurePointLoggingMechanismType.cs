using System;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD
{
    /// <summary>
    /// Container-side counterpart of the device-format enum of the same name; numbered as that enum.
    /// </summary>
    [Serializable]
    public enum PressurePointLoggingMechanismType
    {
        StartOfPressureIntervalOnly = 0,
        StartAndEndOfPressureInterval = 1
    }
}
