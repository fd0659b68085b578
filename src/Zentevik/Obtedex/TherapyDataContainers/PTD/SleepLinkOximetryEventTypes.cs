using System;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD
{
    /// <summary>
    /// Container-side counterpart of the device-format enum of the same name; numbered as that enum.
    /// </summary>
    [Serializable]
    public enum SleepLinkOximetryEventTypes
    {
        SPO2Percent = 0,
        DeSatOnsetSPO2 = 1,
        DeSatMinSPO2 = 2,
        LowSatPercent = 3,
        Invalid = 255
    }
}
