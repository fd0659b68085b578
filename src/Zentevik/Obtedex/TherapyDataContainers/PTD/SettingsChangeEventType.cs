using System;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD
{
    /// <summary>
    /// Container-side counterpart of the device-format enum of the same name; numbered as that enum.
    /// </summary>
    [Serializable]
    public enum SettingsChangeEventType
    {
        MinCPAPPressure = 0,
        MaxCPAPPressure = 1,
        FlexComfort = 2,
        Humidifier = 3,
        IPAPPressure = 4,
        EPAPPressure = 5,
        CPAPPressure = 6,
        MinEPAPPressure = 7,
        MaxEPAPPressure = 8,
        MaxIPAPPressure = 9,
        MinPressureSupport = 10,
        MaxPressureSupport = 11,
        BiPAPComfort = 12,
        BreathRateSetting = 14,
        MinIPAPPressure = 15,
        Invalid = 255
    }
}
