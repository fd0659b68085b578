using System;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD
{
    /// <summary>
    /// Container-side counterpart of the device-format enum of the same name; numbered as that enum.
    /// </summary>
    [Serializable]
    public enum DeviceEventCategory
    {
        SettingsChange = 1,
        PressureChange = 2,
        StateChange = 3,
        Therapy = 4,
        PressurePoint = 5,
        SleepLinkOximetry = 6,
        Flow = 7,
        TimeAt = 8,
        DurationBasedTherapy = 9
    }
}
